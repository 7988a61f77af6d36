using UnityEngine;

public class GameResult : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Reply()
    {
        // Reloading the current scene resets all game state through OnEnable and the scene's
        // starting values.
        AdmobAdds.Load_Interstitial();
        Application.LoadLevel(Application.loadedLevel);
    }
}

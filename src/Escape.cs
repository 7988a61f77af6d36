using UnityEngine;

public class Escape : MonoBehaviour {
	public TweenAlpha QuitPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding it opens the panel once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPanel.PlayForward();
            // Pauses time-scaled updates until No sets the scale back to 1.
            Time.timeScale = 0;
            AdmobAdds.Load_Interstitial();
        }
        
	}
    public void Yes()
    {
        Application.Quit();
    }
    public void No()
    {
        Time.timeScale = 1;
        QuitPanel.PlayReverse();
    }
}

/*
 * Runs the main menu: panels are shown by playing their tweens forward and hidden by playing them
 * in reverse, and choosing the computer opponent swaps the menu UI for the gameplay UI. The online
 * choice shows a waiting panel, animates its label and checks connectivity in a coroutine. The
 * sound toggle mutes or unmutes the audio sources captured on enable.
 */
using UnityEngine;
using System.Collections;
using AnimationOrTween;

public class MainMenu : MonoBehaviour {
	public GameObject MainMenuUI, GamePlayUI;
	public TweenAlpha MainPanel, SettingPanel, ModesPanel,InternetPanel,NoInternetPanel;
	[HideInInspector]
	public static bool soundOn = true;
	/// <summary>
	/// Captured once in OnEnable, so sources created after that are not touched by SoundOnOff.
	/// </summary>
	AudioSource[] array;
	public UILabel InternetLabel;
	public UISprite SoundSprite;
	
	void OnEnable(){   
		timer = 3f;
		array = FindObjectsOfType<AudioSource>();
	}
	void Update(){
		if(!Toggle){
			timer-= Time.deltaTime;
			// With the timer counting down from 3, each one-second band shows one, two or three
			// dots, and below zero it resets to 3. The cycle repeats until a successful check sets
			// Toggle, and PlayerVsOnlinePlayer clears Toggle so it restarts on every attempt.
			if(timer < 3f && timer > 2f){
				InternetLabel.text = "Connecting.";
			}
			else if(timer < 2f && timer > 1f){
				InternetLabel.text = "Connecting..";
			}
			else if(timer < 1f && timer > 0f){
				InternetLabel.text = "Connecting...";
			}
			else if(timer < 0f){
				timer = 3f;
			}
		}
	}
	public void Play(){
		MainPanel.PlayForward();
		ModesPanel.PlayForward();
	}
	public void PlayerVsAndriod(){
		MainMenuUI.SetActive (false);
		GamePlayUI.SetActive (true);
	}
	public void Player1VsPlayer2(){

	}
	bool Toggle = false;
	public void PlayerVsOnlinePlayer(){
		InternetPanel.PlayForward();
		Toggle = false;
		StartCoroutine(CheckInternet());
		
	}
	float timer;
	IEnumerator CheckInternet(){
		WWW internet = new WWW("www.google.com");
		yield return internet;
		if(internet.error != null){
			InternetPanel.PlayReverse();
			NoInternetPanel.PlayForward();
			// Invoke looks the method up by its name string, so renaming EraseNoInternetPanel or
			// EraseInternetPanel silently stops these calls.
			Invoke("EraseNoInternetPanel",1f);
		}
		else{
			AdmobAdds.Load_Interstitial();
			Debug.Log("Internet Avaliable");
			Toggle =true;
			InternetLabel.text = "Connected";
			Invoke("EraseInternetPanel",3f);
		}
	}
	void EraseInternetPanel(){
		InternetPanel.PlayReverse();
	}
	void EraseNoInternetPanel(){
		NoInternetPanel.PlayReverse();
	}
	public void Quit(){
		FindObjectOfType<Escape>().QuitPanel.PlayForward();
	}
	public void SoundOnOff(){
		// soundOn turning false mutes every source and shows the off sprite.
		soundOn =!soundOn;
		if(!soundOn){
			for(int i=0;i<array.Length;i++){
				array[i].mute = true;
			}
			SoundSprite.spriteName = "sound_0001_Sound-Off";
		}
		else if(soundOn){
			for(int i=0;i<array.Length;i++){
				array[i].mute = false;
			}
			SoundSprite.spriteName = "sound_0003_Sound-On";
		}
	}
	
	
	public void Setting(){
		MainPanel.PlayForward();
		SettingPanel.PlayForward();
	}
	public void Back(){
		MainPanel.PlayReverse();
		SettingPanel.PlayReverse();
	}
	
}

/*
 * Runs a turn-based race between the player and an AI opponent, where each spin of the wheel
 * yields a roll read from Score.LaudoScore that is added to PlayerScore or EnemyScore. A player
 * press starts the spin through SetValues and then a coroutine that waits for the spin to end
 * before it applies the roll. The AI side is driven from Update by a countdown instead of a
 * button. A six gives the same side another turn, and a roll that would push a score past 100 is
 * skipped. Update also swaps the token sprites to show whose turn it is, and it shows the result
 * panel once a score reaches exactly 100.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;


public class GamePlay : MonoBehaviour {

    public UIButton PlayerButton;
    public UIButton SystemButton;
    public UIPanel  TurnPanel;
    public UILabel TurnLabel;
    /// <summary>
    /// PlayersTurn selects which side Update drives. SystemTurn stops a second AI roll from
    /// starting while SystemWait is still pending.
    /// </summary>
    bool PlayersTurn;
    bool SystemTurn;
    bool RotateWheel;
    public UISprite Wheel;
  
    public UISprite ResultSprite;
    /// <summary>
    /// timer counts down from timerStartValue during a spin. Both are set together in SetValues.
    /// </summary>
    float timer;
    float timerStartValue;
    float SystemTurnTimerWait;

    public bool PlayerWin=false, EnemyWin=false;
    /// <summary>
    /// The win checks hold on every frame after a win, so this flag keeps the interstitial load to
    /// once per game.
    /// </summary>
    public bool toogle;
    float count;
    void Start()
    {
            
                  
    }
   

    /// <summary>
    /// Resets the turn state so that the player moves first. It also applies the MainMenu.soundOn
    /// setting to every AudioSource that exists at that moment.
    /// </summary>
    void OnEnable()
    {
        toogle = false;
        TurnPanel.alpha = 1;
        SystemTurnTimerWait = 4;
        RotateWheel = false;
        PlayersTurn = true;
        PlayerWin = false;
        EnemyWin = false;
       
        AudioSource[] sources = FindObjectsOfType<AudioSource>();
          if (MainMenu.soundOn == false)
         {
               for (int i = 0; i < sources.Length; i++)
                {
                       sources[i].mute = true;
                }
        }
          else
         {
               for (int i = 0; i < sources.Length; i++)
                {
                        sources[i].mute = false;
                }
        }

    }
    void OffTurnPanel()
    {
        TurnPanel.alpha = 0;
    }
    void Update()
    {
        WheelSpinning();
        if (PlayersTurn == false)
        {
            GameObject.Find("PlayerButton").GetComponent<UISprite>().spriteName="token";
            SystemButton.GetComponent<UISprite>().spriteName = "token 2";
            SystemButtonPress();
        }
        else
        {
            GameObject.Find("PlayerButton").GetComponent<UISprite>().spriteName = "token 2";
            SystemButton.GetComponent<UISprite>().spriteName = "token";
        }
        // The score must equal 100 exactly. Because additions that would pass 100 are skipped, a
        // side can only win with an exact roll.
        if(FindObjectOfType<PlayerMovement>().PlayerScore==100 && EnemyWin==false)
        {
            ResultSprite.spriteName = "_0003_YOU-WON";
            GameObject.Find("ResultPanel").GetComponent<TweenAlpha>().PlayForward();
            PlayerWin = true;
            if (toogle == false)
            {
                AdmobAdds.Load_Interstitial();
     
                toogle = true;
            }
        }
         if(FindObjectOfType<SystemMovement>().EnemyScore==100 && PlayerWin==false)
        {
            ResultSprite.spriteName = "_0001_ANDROID-WON";
            GameObject.Find("ResultPanel").GetComponent<TweenAlpha>().PlayForward();
            EnemyWin = true;
               if (toogle == false)
            {
                AdmobAdds.Load_Interstitial();
                toogle = true;
            }
        }
        
    }
    public void PlayerButtonPress()
    {
        TurnPanel.alpha = 0;
        // Every fifth press loads an interstitial. For example, after presses 1 to 5 count reaches
        // 5, resets to 0, and the load runs.
        count++;
        if (count == 5)
        {
            count = 0;
            AdmobAdds.Load_Interstitial();
        }
        SetValues();

        PlayerButton.isEnabled = false;
        StartCoroutine(CheckItsSixOrNotForPlayer());
       
    }
    IEnumerator CheckItsSixOrNotForPlayer()
    {

        // The spin lasts timerStartValue seconds, so waiting slightly longer means the roll is
        // read after the wheel has stopped.
        yield return new WaitForSeconds(timerStartValue + .1f);
    
     
        if (FindObjectOfType<Score>().LaudoScore != 6)
        {
          
         
            PlayersTurn = false;
            PlayerButton.isEnabled = false;
            TurnLabel.text = "Andriod Turn";
            TurnPanel.alpha = 1;
           
            Invoke("OffTurnPanel", 1);
            // With PlayerScore 97 and a roll of 4, the total would be 101, so the score stays at
            // 97. The turn still passes to the AI.
            if (FindObjectOfType<PlayerMovement>().PlayerScore + FindObjectOfType<Score>().LaudoScore <= 100)
            {
                FindObjectOfType<PlayerMovement>().PlayerScore = FindObjectOfType<PlayerMovement>().PlayerScore + FindObjectOfType<Score>().LaudoScore;
            }
        }
        else
        {
            GameObject.Find("OnSix").GetComponent<AudioSource>().Play();
            TurnLabel.text = "Yahoo!!! Its 6.Your Turn Again";
            TurnPanel.alpha = 1;
            // On a six PlayersTurn stays true, so only the button needs re-enabling for the extra
            // turn.
            PlayerButton.isEnabled = true;
            if (FindObjectOfType<PlayerMovement>().PlayerScore + FindObjectOfType<Score>().LaudoScore <= 100)
            {
                FindObjectOfType<PlayerMovement>().PlayerScore = FindObjectOfType<PlayerMovement>().PlayerScore + FindObjectOfType<Score>().LaudoScore;
                Debug.Log("PlayerScore"+FindObjectOfType<PlayerMovement>().PlayerScore);
            }
        }
        GameObject.Find("HowMuch").GetComponent<UILabel>().text = "" + FindObjectOfType<Score>().LaudoScore;
    }

    public void SystemButtonPress()
    {
            // This only counts down while it is the AI's turn, and a roll starts after 4 seconds.
            // SystemTurn then blocks repeat rolls until SystemWait clears it.
            SystemTurnTimerWait -= Time.deltaTime;
            if (SystemTurnTimerWait < 0 && SystemTurn == false)
            {
                SystemTurnTimerWait = 4;
                SetValues();
                SystemTurn = true;
                StartCoroutine(SystemWait());
            }
        
    }
    IEnumerator SystemWait()
    {

        yield return new WaitForSeconds(timerStartValue + .5f);
     
        if (FindObjectOfType<Score>().LaudoScore == 6)
        {
            // PlayersTurn stays false here, so clearing SystemTurn lets the countdown in Update
            // start another AI roll after 4 more seconds.
            SystemTurn = false;
            GameObject.Find("OnSix").GetComponent<AudioSource>().Play();
            TurnLabel.text = "Its 6.Andriod's Turn Again";
            TurnPanel.alpha = 1;
            Invoke("OffTurnPanel", 1);
            if (FindObjectOfType<SystemMovement>().EnemyScore + FindObjectOfType<Score>().LaudoScore <= 100)
            {
                FindObjectOfType<SystemMovement>().EnemyScore = FindObjectOfType<SystemMovement>().EnemyScore + FindObjectOfType<Score>().LaudoScore;
                
            }

        }
        else
        {
            if (FindObjectOfType<SystemMovement>().EnemyScore + FindObjectOfType<Score>().LaudoScore <= 100)
            {
                FindObjectOfType<SystemMovement>().EnemyScore = FindObjectOfType<SystemMovement>().EnemyScore + FindObjectOfType<Score>().LaudoScore;
              
            }
            // Control goes back to the player. The countdown stops because Update only calls
            // SystemButtonPress while PlayersTurn is false.
            PlayersTurn = true;
            SystemTurn = false;
            PlayerButton.isEnabled = true;
            TurnLabel.text = "Your Turn";
            TurnPanel.alpha = 1;
           
        }
        GameObject.Find("HowMuch").GetComponent<UILabel>().text = "" + FindObjectOfType<Score>().LaudoScore;
    }
    void SetValues()
    {
        RotateWheel = true;
        // Random.Range with int arguments excludes the maximum, so a spin lasts 5 to 9 seconds.
        timerStartValue = timer = UnityEngine.Random.Range(5, 10);
        Wheel.GetComponent<AudioSource>().pitch = 1;
        Wheel.GetComponent<AudioSource>().Play();
    }
    void WheelSpinning()
    {
        if (RotateWheel == true)
        {
            // The pitch falls from 1 toward 0 as the timer runs down. The rotation per frame is
            // timer*2 degrees, so the wheel slows down. With a timer of 6, the wheel turns 12
            // degrees in that frame.
            Wheel.GetComponent<AudioSource>().pitch = timer / timerStartValue;
            Wheel.transform.Rotate(0f, 0f, timer * 2);
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                RotateWheel = false;
            }
        }
    }
   
}

/*
 * Runs a 60-second turn clock for online games, shown in the "countDown" text, and on expiry ends
 * the game through GameControl's surrender calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {
    public static float timeLeft
    {
        get;
        set;
    }
    private Text timer
    {
        get;
        set;
    }

    public static bool doCount;

	// Use this for initialization
	void Start () {
        doCount = false;
        timeLeft = 60.0f;
        if(MainMenu.onlineGame){
           
            doCount = true;
        }
        timer = GameObject.Find("countDown").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        if(doCount){
            // Unscaled time keeps counting whatever Time.timeScale is, but a frame lasting a
            // second or more is skipped.
            if(Time.unscaledDeltaTime < 1.0f){
                timeLeft -= Time.unscaledDeltaTime;
            }
            if(timeLeft <= 0){
                Time.timeScale = 1.0f;
                doCount = false;
                // The local player surrenders when the turn was theirs and the opponent has not
                // paused; otherwise the opponent is counted as surrendered and a one-byte packet
                // is sent.
                if (GameControl.MyColor == GameControl.whosTurn && !GameControl.enemyPauseB){
                    GameControl.meSurrender();
                }
                else{
                    GameControl.surrender();
                    byte[] surrPacket = { 83 };
                    gPlugin.Send(surrPacket);
                }
            }
            else if (timeLeft >= 60.0f){
                var t = System.TimeSpan.FromSeconds(timeLeft);
                timer.text = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
            }else{
                timer.text = timeLeft.ToString("F0");
            }
        }
	}
}

using UnityEngine;
using UnityEngine.UI;

public class CountDownInvite : MonoBehaviour {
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

    public static bool doCount, beenPaused;

    // Use this for initialization
    void Start()
    {
        beenPaused = false;
        doCount = false;
        timeLeft = 60.0f;
        if (MainMenu.onlineGame){
            doCount = true;
        }
        timer = GameObject.Find("countDown").GetComponent<Text>();
    }

    /// <summary>
    /// Marks a suspend so the next frame, however long, is still counted against the timer.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        beenPaused = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (doCount){
            if(Time.unscaledDeltaTime < 1.0f || beenPaused){
                timeLeft -= Time.unscaledDeltaTime;
                beenPaused = false;
            }
            if (timeLeft <= 0){
                Time.timeScale = 1.0f;
                doCount = false;
                // Running out before ready means the local player gave up; otherwise the other
                // side did.
                if (!OnlineInviteMenu.ready){
                    OnlineInviteMenu.meSurrender();
                }else{
                    OnlineInviteMenu.surrender();
                }
            }
            else{
                timer.text = timeLeft.ToString("F0");
            }
        }
    }
}

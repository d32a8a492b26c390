/*
 * Shows elapsed scaled game time as mm:ss in the "countTime" text, restarting from zero whenever
 * the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountUp : MonoBehaviour {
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
    void Start()
    {
        
        doCount = true;
        timeLeft = 0.0f;
        timer = GameObject.Find("countTime").GetComponent<Text>();
    }

    void OnEnable()
    {
        
        doCount = true;
        timeLeft = 0.0f;
        timer = GameObject.Find("countTime").GetComponent<Text>();
        timer.text = "00:00";
    }

    // Update is called once per frame
    void Update()
    {
        if (doCount){
            timeLeft += Time.deltaTime;
            // TimeSpan.Minutes wraps at 60, so 75.4 s shows "01:15" while 3725 s shows "02:05".
            var t = System.TimeSpan.FromSeconds(timeLeft);
            timer.text = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
        }
    }
}

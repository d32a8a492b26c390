/*
 * Works as a five-second watchdog: checkResponse arms it and resetTimer disarms it. If the time
 * runs out, Update calls GameControl.surrender once, clearing doCount first so the call does not
 * repeat.
 */
using UnityEngine;

public class myResponseTimer : MonoBehaviour
{
    public static float timeLeft { get; set; }
    public static bool doCount;
    // Use this for initialization
    void Start()
    {
        doCount = false;
        timeLeft = 5;
    }

    public static void checkResponse()
    {
        timeLeft = 5.0f;
        doCount = true;
    }
    public static void resetTimer() {
        doCount = false;
        timeLeft = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (doCount)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                doCount = false;
                GameControl.surrender();
            }
        }
    }
}

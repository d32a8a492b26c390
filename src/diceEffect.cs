/*
 * Shows a pulsing square one unit above the dice while the current player may roll. Online that
 * needs DelayCheck equal to 1, a nonzero tah, an unfinished game and this device's turn; offline
 * it needs a human turn and a nonzero tah. In every other case, including while a roll is running
 * or rolling is not allowed, the square's renderer is off.
 */
using UnityEngine;

public class diceEffect : MonoBehaviour 
{
    private GameObject mySquareDice;
    private GameObject myDice;
    private float progressSize = 0.002f;
    public bool loading = true;
    private float size = 0.2f;
    private bool increase = true;
	// Use this for initialization
	void Start () 
    {
        mySquareDice = GameObject.Find("SquareDice");
        myDice = GameObject.Find("dicec");
	}
    // Update is called once per frame
    void Update()
    {
        // && binds tighter than ||, so the test is the whole online clause or the whole offline
        // clause.
        if (GameControl.DelayCheck == 1 && MainMenu.onlineGame && (GameControl.tah != 0) && !GameControl.finished && GameControl.MyColor == GameControl.whosTurn ||
                !MainMenu.onlineGame && GameControl.Human && GameControl.tah != 0)
        {
            if (loading && MouseButton.CanRoll && !MouseButton.Rolling)
            {
                mySquareDice.GetComponent<Renderer>().enabled = true;

                // The size bounces between about 0.22 and 0.28 in steps of 0.002, one step per
                // frame: 30 frames each way, and about 40 frames to first reach 0.28 from the
                // start value of 0.2, so the speed depends on frame rate.
                if (size >= 0.28f)
                {
                    increase = false;
                }
                if (size <= 0.22f)
                {
                    increase = true;
                }
                if (increase)
                {
                    size += progressSize;
                }
                else
                {
                    size -= progressSize;
                }
                mySquareDice.transform.localScale = new Vector3(size, size, size);
                mySquareDice.transform.position = new Vector3(myDice.transform.position.x, myDice.transform.position.y + 1f, myDice.transform.position.z);
            }
            else
            {
                mySquareDice.GetComponent<Renderer>().enabled = false;
            }
        }
        else
        {
            mySquareDice.GetComponent<Renderer>().enabled = false;
        }
    }
}

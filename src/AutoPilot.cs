/*
 * Decides how the current colour's turn proceeds. MakeTurn lists the movable figures and moves the
 * only one directly; otherwise it hands each figure to a highlight circle so one can be picked.
 * Roll presses the dice via the "dicec" MouseButton while rolling is allowed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutoPilot : MonoBehaviour {
    public static List<GameObject> myPlayables
    {
        get;
        set;
    }

    private int playableCount;
    private MouseButton myMouseButton;

    public void Roll()
    {
        if (MouseButton.CanRoll){
            myMouseButton.calledMouseDown();
        }
    }

    public void MakeTurn()
    {
        playableCount = 0;
        PlayableFigures();
        // playableCount holds the count of movable pieces after PlayableFigures; it becomes exactly
        // 1 only when the other check leaves it untouched and there is a single choice.
        if (GameControl.autoPilotCheckAllHome() && MouseButton.Now == 6){
            // Forcing the count to 1 makes the branch below move the first listed figure without
            // offering a choice.
            playableCount = 1;
        }
        if (playableCount == 1){
            myPlayables[0].GetComponent<FigureMove>().setMe();
            return;
        }
        else{
            // Circles are named from 1 upward, so the scene needs objects Circle1 to CircleN for N
            // playable figures. With two figures, Circle1 gets the first and Circle2 the second,
            // each with loading set.
            int circleCount = 0;
            foreach(GameObject playFig in myPlayables){
	            Debug.Log(circleCount);
				Debug.Log(playFig);
                circleCount++;
                GameObject.Find("Circle" + circleCount).GetComponent<figureEffect>().getCircle = GameObject.Find("Circle" + circleCount);
                GameObject.Find("Circle" + circleCount).GetComponent<figureEffect>().getFigure = playFig;
                GameObject.Find("Circle" + circleCount).GetComponent<figureEffect>().loading = true;
            }
            return;
        }
    }

    private void PlayableFigures()
    {
        myPlayables.Clear();
        foreach(GameObject allFigures in GameObject.FindGameObjectsWithTag("Figures")){
            if (allFigures.name.Contains(GameControl.whosTurn) && GameControl.canMoveThis(allFigures)){
                myPlayables.Add(allFigures);
                playableCount++;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        myMouseButton = GameObject.Find("dicec").GetComponent<MouseButton>();
        myPlayables = new List<GameObject>();
        playableCount = 0;
    }

    // Update is called once per frame
    void Update () {
	
	}
}

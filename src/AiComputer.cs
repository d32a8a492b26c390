/*
 * Drives a computer player's move. MakeTurn gathers the current colour's movable figures through
 * GameControl, then starts one of them with FigureMove.setMe. myPlayables and canKick are static,
 * so every instance shares them. Roll presses the dice through the MouseButton found on the
 * "dicec" object in Start, and only while rolling is allowed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiComputer : MonoBehaviour {
    public static GameObject CanKick
    {
        get { return canKick; }
        set { canKick = value; }
    }
    public static List<GameObject> myPlayables
    {
        get;
        set;
    }

    private int turnCount;
    private bool choosed;
    public static GameObject canKick;
    private MouseButton myMouseButton;

    public void Roll()
    {
        if (MouseButton.CanRoll){
            myMouseButton.calledMouseDown();
        }
    }

    public void MakeTurn()
    {
        turnCount++;
        choosed = false;
        canKick = null;
        PlayableFigures();
        foreach(GameObject turnFigure in myPlayables){
            if (!choosed){
                // On a roll of 6 while GameControl.checkSomeHome() holds, this pass takes only a
                // figure whose home flag is set; otherwise the first playable figure wins.
                if (MouseButton.Now != 6 || turnFigure.GetComponent<FigureMove>().home || !GameControl.checkSomeHome()){
                    turnFigure.GetComponent<FigureMove>().setMe();
                    choosed = true;
                    return;
                }
            }
        }
        // When no figure passed the test above, the first playable one is taken; with an empty
        // list nothing moves.
        if (!choosed){
            foreach (GameObject turnFigure in myPlayables){
                if (!choosed){
                    turnFigure.GetComponent<FigureMove>().setMe();
                    choosed = true;
                    return;
                }
            }
        }
        return;
    }

    private void PlayableFigures()
    {
        myPlayables.Clear();
        foreach(GameObject allFigures in GameObject.FindGameObjectsWithTag("Figures")){
            if (allFigures.name.Contains(GameControl.whosTurn) && GameControl.canMoveThis(allFigures)){;
                myPlayables.Add(allFigures);
                // A non-null canKick found while collecting is moved at once and sets choosed,
                // which makes both loops in MakeTurn skip.
                if(canKick != null && !choosed){
                    canKick.GetComponent<FigureMove>().setMe();
                    choosed = true;
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        myMouseButton = GameObject.Find("dicec").GetComponent<MouseButton>();
        myPlayables = new List<GameObject>();
        canKick = null;
        choosed = false;
        turnCount = 0;
    }

    // Update is called once per frame
    void Update () {
	
	}
}

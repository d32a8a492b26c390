/*
 * Lets static code start coroutines by routing them, by name, through the single instance stored
 * in Awake, so this component must exist in the loaded scene before any static method is called.
 */
using UnityEngine;
using System.Collections;

public class StaticCoroutine : MonoBehaviour {
	
	public static StaticCoroutine instance = null;
    private static int dCounter;
	
	void Awake ()
	{
		instance = this;
	}

    IEnumerator myWait()
    {
        yield return new WaitForSeconds(1.5f);
        
    }
    public static void DoCoroutine()
    {
        instance.StartCoroutine("myWait");
    }

    IEnumerator mySurrender()
    {
        yield return new WaitForSeconds(1f);
        // If either call throws, the coroutine starts itself again, so the attempt repeats every
        // second until one completes without an exception.
        try
        {
            if (GameManager.actualScene == "GAME")
            {
                GameControl.surrender();
            }
            if (GameManager.actualScene == "INVITE")
            {
                OnlineInviteMenu.surrender();
            }
        }
        catch
        {
            instance.StartCoroutine("mySurrender");
        }
    }
    public static void DoSurrender() {
        instance.StartCoroutine("mySurrender");
    }

    IEnumerator meSurrender()
    {
        yield return new WaitForSeconds(1f);
        try
        {
            GameControl.meSurrender();
        }
        catch
        {
            instance.StartCoroutine("meSurrender");
        }
    }

    public static void MeSurrender()
    {
        instance.StartCoroutine("meSurrender");
    }

    IEnumerator delayQuickGame()
    {
        // dCounter debounces the requests: only a run that ends with no other run pending calls
        // quickGame. Calls at 0 s and 1 s end at 3 s with the counter at 1, so nothing happens,
        // and at 4 s with the counter at 0, which fires if MainMenu is still loading.
        dCounter++;
        yield return new WaitForSeconds(3.0f);
        dCounter--;
        if (MainMenu.loadingP && dCounter == 0) {
            gPlugin.quickGame();
        }
    }

    public static void DelayQuickGame()
    {
        instance.StartCoroutine("delayQuickGame");
    }

}

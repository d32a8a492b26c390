/*
 * Hosts coroutines started from static entry points through the instance stored in Awake, covering
 * delayed sign-in and connection checks for MainMenu. The two check coroutines share
 * progressCounter, so when calls overlap only the last one to finish acts. Both write their status
 * into MainMenu.myLoadingText using entries 13 and 25 of the language table.
 */
using UnityEngine;
using System.Collections;

public class mySign : MonoBehaviour
{
    public static bool repeat;
    public static mySign instance;
    private static int progressCounter = 0;

    // Use this for initialization    
    void Awake()
    {
        instance = this;
    }

    IEnumerator signOnly()
    {
        yield return new WaitForSeconds(5.0f);
        // After five seconds this acts only if MainMenu still reports loading, and it fetches the
        // MainMenu component from the GameManager object at that moment.
        if (MainMenu.loadingP) {
            MainMenu myInstance = GameObject.Find("GameManager").GetComponent<MainMenu>();
            myInstance.signOnlyButton();
        }     
    }

    public static void co_signOnly() {
        instance.StartCoroutine("signOnly");
    }

    IEnumerator checkProgress(MainMenu mInstance) 
    {
        progressCounter++;
        yield return new WaitForSeconds(0.5f);
        if (myCheckConnection.HasConnection())
        {
            MainMenu.myLoadingText.text = MainMenu.MLang[13];
            repeat = true;
        }
        else
        {
            MainMenu.myLoadingText.text = MainMenu.MLang[25];
            repeat = false;
        }
        yield return new WaitForSeconds(5.0f);
            // Only the last pending check acts. Calls at 0 s and 1 s finish at 5.5 s with the
            // counter at 1, doing nothing, and at 6.5 s with the counter at 0; repeat then holds
            // the newest connection result.
            progressCounter--;
            if (progressCounter == 0 && MainMenu.OnlineGame == "QG")
            {
                MainMenu.myLoadingText.text = MainMenu.MLang[13];
                if (repeat)
                {
                    mInstance.quickGameButton();
                }
            }
            else if (progressCounter == 0)
            {
                MainMenu.myLoadingText.text = MainMenu.MLang[13];
                repeat = true;
            }  
    }

    public static void co_checkProgress(MainMenu mInstance)
    {
        instance.StartCoroutine("checkProgress", mInstance);
    }

    public static void co_checkFriendProgress(MainMenu mInstance)
    {
        instance.StartCoroutine("checkFriendProgress", mInstance);
    }

    IEnumerator checkFriendProgress(MainMenu mInstance)
    {
        progressCounter++;
        yield return new WaitForSeconds(0.5f);
        // The counter drops right after the short wait, before the probe, so a zero count below
        // means no other check of either kind is still inside its counted span.
        progressCounter--;
        if (myCheckConnection.HasConnection())
        {
            MainMenu.myLoadingText.text = MainMenu.MLang[13];
            if (MainMenu.OnlineGame == "QG")
            {
                mInstance.quickGame();
            }
            if (MainMenu.OnlineGame == "FI")
            {
                mInstance.inviteFriend();
            }
            if (MainMenu.OnlineGame == "FA")
            {
                mInstance.inviteAccept();
            }
        }
        else
        {
            MainMenu.myLoadingText.text = MainMenu.MLang[25];
            if (progressCounter == 0)
            {
                // While offline with nothing else pending, the check reruns itself about every
                // five seconds until a probe succeeds.
                yield return new WaitForSeconds(4.5f);
                instance.StartCoroutine("checkFriendProgress", mInstance);
            }
        }
    }
}

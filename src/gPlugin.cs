/*
 * Bridges Unity code to the game's Java side on Android. Each method opens a new AndroidJavaClass
 * for a fixed Java class, calls a method there by name with the given arguments, and disposes the
 * handle through using, so nothing is cached between calls. Most calls target static Java methods;
 * AndroidCallNonStatic and myDefSound instead read a static mContext field and call an instance
 * method on that object. In this document OnlineInviteMenu calls leaveRoom and Send, and
 * StaticCoroutine calls quickGame.
 */
using UnityEngine;

public class gPlugin : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// The Java class's static mContext field must hold an object by the time this runs.
    /// </summary>
    public static void AndroidCallNonStatic()
    {
        // The using blocks release the JNI references to the class and to the fetched object when
        // the call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("mContext"))
            {
                activity.Call("nonStaticMethod");
            }
        }
    }
    public static void testovaci()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("testovaci");
        }
    }
    public static void quickGame()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("quickGame");
        }
    }

    /// <summary>
    /// Some C# names differ from the Java names: signIn calls myConnect, signInOnly calls
    /// myConnectOnly and signOut calls myDisconnect, while inviteFriend and inviteAccept below map
    /// to friendInvite and acceptInvite.
    /// </summary>
    public static void signIn()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("myConnect");
        }
    }
    public static void signInOnly()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("myConnectOnly");
        }
    }
    public static void signOut()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("myDisconnect");
        }
    }

    public static void leaderBoards()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("leaderBoards");
        }
    }

    public static void achievements()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("achievements");
        }
    }

    public static void leaveRoom()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("leaveRoom");
        }
    }
    public static void inviteFriend()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("friendInvite");
        }
    }
    public static void inviteAccept()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("acceptInvite");
        }
    }
    public static void Send(byte[] data)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            // Passing an explicit one-element object[] hands the whole byte array to Java as a
            // single argument.
            jc.CallStatic("sendMessage", new object[] { data });
        }
    }
    public static void achievement(string achievement)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("achievement", achievement);
        }
    }
    public static void achievementInc(string achievement, int score)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            // The string and the int go to Java as two separate arguments, in this order.
            jc.CallStatic("achievementInc", achievement, score);
        }
    }
    public static void leaderBoard(string leaderBoard, int score)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("leaderBoard", leaderBoard, score);
        }
    }
    public static void myApplicationPause( bool pauseStatus) 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("myApplicationPause", pauseStatus);
        }
    }

    public static void myDefSound()
    {
        // Unlike the other methods, this one targets the MainActivity class, not the intent
        // service class.
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.MainActivity"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("mContext"))
            {
                activity.Call("myDefSound");
            }
        }
    }

    public static void myLog(string logData)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("selrofenGames.Ludo.Parchis.SimpleIntentService"))
        {
            jc.CallStatic("myLog", logData);
        }
    }
}

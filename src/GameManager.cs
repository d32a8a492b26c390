using UnityEngine;

/// <summary>
/// Receives the Java side's callbacks on the object named "GameManager" and hands them to the scene
/// that is running; actualScene says which one that is.
/// </summary>
public class GameManager : MonoBehaviour {
    public static string actualScene;

    void signedIn(string name)
    {
        MainMenu.myName = name;
    }

    void roomConnected()
    {
        MainMenu.loadingP = false;
        Application.LoadLevel("OnlineInviteMenu");
    }

    void roomCanceled()
    {
        MainMenu.onRoomCanceled();
    }

    void peerLeft()
    {
        StaticCoroutine.DoSurrender();
    }

    void enemyPaused(string paused)
    {
        GameControl.enemyPauseB = paused == "true";
    }

    /// <summary>
    /// Lobby packets are "B&lt;colour&gt;:&lt;name&gt;" (a claim) and "R&lt;colour&gt;:&lt;name&gt;" (ready). In the game
    /// "D&lt;x&gt;:&lt;y&gt;" is a swipe throw, 'D' and a byte 1..4 a fixed throw, "S" a surrender, anything
    /// else the name of the piece the peer moved.
    /// </summary>
    void messageReceived(string message)
    {
        if (actualScene == "INVITE" && (message[0] == 'B' || message[0] == 'R')){
            string[] claim = message.Substring(1).Split(':');
            OnlineInviteMenu.setOnlinePlayer(claim[0], claim[1], claim[1]);
            if (message[0] == 'R'){
                OnlineInviteMenu.CountPlus();
            }
        }
        if (actualScene != "GAME"){
            return;
        }
        if (message[0] == 'D' && message.Contains(":")){
            string[] force = message.Substring(1).Split(':');
            MouseButton.CallDice(int.Parse(force[0]), int.Parse(force[1]));
        }
        else if (message[0] == 'D' && message.Length == 2){
            int i = message[1];
            MouseButton.CallDice(i == 1 || i == 3 ? 1000 : -1000, i <= 2 ? 1000 : -1000);
        }
        else if (message == "S"){
            StaticCoroutine.MeSurrender();
        }
        else{
            GameControl.enemyFigure = message;
        }
    }
}

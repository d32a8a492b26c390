using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Runs the game: the seats from the menu take turns, the read roll is handed to the hint helper for a
/// human seat or to the computer, and the next seat comes when no roll is left and nothing moves.
/// </summary>
public class GameControl : MonoBehaviour {
    public static string MyColor;
    /// <summary>The colour on turn; piece names contain it.</summary>
    public static string whosTurn = "";
    public static bool Human;
    /// <summary>Rolls left in this turn: 1 at its start, 2 after a six.</summary>
    public static int tah;
    /// <summary>0 while this device's roll or move is under way, 1 when it may act.</summary>
    public static int DelayCheck;
    public static bool FirstCheck;
    public static bool finished;
    public static bool enemyPauseB;
    /// <summary>The piece the peer moved, waiting until this device has read the same roll.</summary>
    public static string enemyFigure;

    static readonly string[] colors = { "red", "green", "blue", "yellow" };
    static Text infoText;
    List<MyPlayer> players;
    int seat;
    GameObject quitPanel;
    ChangeColorCube cube;

    // Use this for initialization
    void Start()
    {
        GameManager.actualScene = "GAME";
        MyLanguage.setGameText(MainMenu.MLang);
        if (!MyGameWay4p.Created){
            MyGameWay4p.makeGW();
        }
        players = MainMenu.myPlayers;
        foreach (string color in colors){
            if (!players.Exists(p => p.name == color)){
                for (int i = 1; i <= 4; i++){
                    GameObject.Find(color + i).SetActive(false);
                }
            }
        }
        infoText = GameObject.Find("infoText").GetComponent<Text>();
        quitPanel = GameObject.Find("quitPanel");
        quitPanel.SetActive(false);
        cube = GameObject.Find("dicec").GetComponent<ChangeColorCube>();
        finished = false;
        enemyPauseB = false;
        enemyFigure = null;
        FirstCheck = false;
        FigureMove.Moving = false;
        // The first Update hands the turn to the first seat.
        seat = players.Count - 1;
        tah = 0;
        MainMenu.RequestInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)){
            quitPanel.SetActive(true);
        }
        if (finished){
            return;
        }
        if (FirstCheck){
            FirstCheck = false;
            DelayCheck = 1;
            if (!canMoveAny()){
                tah--;
                MouseButton.CanRoll = true;
            }
            else if (Human){
                GetComponent<AutoPilot>().MakeTurn();
            }
            else{
                GetComponent<AiComputer>().MakeTurn();
            }
        }
        if (enemyFigure != null && !MouseButton.Rolling && !MouseButton.CanRoll && !FigureMove.Moving){
            GameObject.Find(enemyFigure).GetComponent<FigureMove>().setMe();
            enemyFigure = null;
        }
        if (!nothingMoves()){
            return;
        }
        if (MouseButton.CanRoll){
            DelayCheck = 1;
        }
        if (allInLane()){
            finished = true;
            CountDown.doCount = false;
            infoText.text = players[seat].onlineName + " " + MainMenu.MLang[15];
            return;
        }
        if (tah == 0){
            nextTurn();
        }
        if (!Human && tah > 0 && MouseButton.CanRoll){
            GetComponent<AiComputer>().Roll();
        }
    }

    void nextTurn()
    {
        seat = (seat + 1) % players.Count;
        whosTurn = players[seat].name;
        Human = players[seat].human;
        tah = 1;
        DelayCheck = 1;
        MouseButton.CanRoll = true;
        cube.ChangeColorNow(whosTurn);
        infoText.text = players[seat].onlineName + " " + MainMenu.MLang[12];
        if (MainMenu.onlineGame){
            CountDown.timeLeft = 60.0f;
            CountDown.doCount = true;
        }
    }

    /// <summary>
    /// True when no piece is on its way and the die is not rolling.
    /// </summary>
    static bool nothingMoves()
    {
        if (FigureMove.Moving || MouseButton.Rolling){
            return false;
        }
        foreach (GameObject figure in GameObject.FindGameObjectsWithTag("Figures")){
            if (!atRest(figure)){
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when the piece stands on its home spot or on the square its index names.
    /// </summary>
    public static bool atRest(GameObject figure)
    {
        FigureMove f = figure.GetComponent<FigureMove>();
        return f.home ? figure.transform.position == f.StartPosition : f.ActualPosition > 0 && figure.transform.position == MyGameWay4p.myGW[f.ActualPosition - 1].positionCoords;
    }

    static bool allInLane()
    {
        int inLane = 0;
        foreach (GameObject figure in GameObject.FindGameObjectsWithTag("Figures")){
            if (figure.name.Contains(whosTurn) && !figure.GetComponent<FigureMove>().home && figure.GetComponent<FigureMove>().ActualPosition > 44){
                inLane++;
            }
        }
        return inLane == 4;
    }

    static bool canMoveAny()
    {
        foreach (GameObject figure in GameObject.FindGameObjectsWithTag("Figures")){
            if (canMoveThis(figure)){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// FigureMove.canMoveThis's rules for this piece and the roll, with nothing changed; a piece that
    /// would land on another colour is left in AiComputer.CanKick.
    /// </summary>
    public static bool canMoveThis(GameObject figure)
    {
        FigureMove f = figure.GetComponent<FigureMove>();
        if (!figure.name.Contains(whosTurn)){
            return false;
        }
        int c = System.Array.FindIndex(colors, color => figure.name.Contains(color));
        int actual = f.ActualPosition;
        int now = MouseButton.Now;
        // Green, blue and yellow turn into their lanes after squares 11, 22 and 33 (+37, +30, +23).
        if (c > 0 && actual + now > 11 * c && f.FinishActual && actual <= 44){
            now += 44 - 7 * c;
        }
        // Lanes end at 48, 52, 56 and 60.
        if (actual + now - 1 >= 48 + 4 * c){
            return false;
        }
        if (c > 0 && actual + now > 44 && !f.FinishActual){
            now -= 44;
        }
        bool atHome = figure.transform.position == f.StartPosition;
        if (MouseButton.Now != 6 && atHome){
            return false;
        }
        if (atHome){
            now = 1;
        }
        foreach (Transform t in figure.transform.parent){
            if (MyGameWay4p.myGW[actual + now - 1].positionCoords == t.position && !t.GetComponent<FigureMove>().home){
                if (t.name.Contains(whosTurn)){
                    return false;
                }
                AiComputer.CanKick = figure;
            }
        }
        return true;
    }

    public static bool checkSomeHome()
    {
        foreach (GameObject figure in GameObject.FindGameObjectsWithTag("Figures")){
            if (figure.name.Contains(whosTurn) && figure.GetComponent<FigureMove>().home){
                return true;
            }
        }
        return false;
    }

    public static bool autoPilotCheckAllHome()
    {
        foreach (GameObject figure in GameObject.FindGameObjectsWithTag("Figures")){
            if (figure.name.Contains(whosTurn) && !figure.GetComponent<FigureMove>().home){
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The other side is gone: the game ends and the menu opens on its disconnect panel.
    /// </summary>
    public static void surrender()
    {
        finished = true;
        MainMenu.Dc = true;
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// This side ran out of time: it leaves the room and says so.
    /// </summary>
    public static void meSurrender()
    {
        finished = true;
        gPlugin.leaveRoom();
        infoText.text = MainMenu.MLang[24];
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (MainMenu.onlineGame){
            gPlugin.myApplicationPause(pauseStatus);
        }
    }

    public void yesButton()
    {
        if (MainMenu.onlineGame){
            gPlugin.leaveRoom();
        }
        Application.LoadLevel("Menu");
    }

    public void noButton()
    {
        quitPanel.SetActive(false);
    }
}

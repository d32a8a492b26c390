/*
 * Runs the color-picking lobby of an online match. Tapping a color calls ChangeInteractable, which
 * frees this player's old color, claims the new one and sends a 'B' packet; setOnlinePlayer makes
 * the same change for the other player. Ready resends that packet with an 'R' lead byte and counts
 * this player. When countReady reaches 2, Update starts the game, and the player list is built
 * from the button labels. surrender and meSurrender use the panels cached by Start, so Start must
 * have run in the current scene before either is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class OnlineInviteMenu : MonoBehaviour {

    byte[] buttonPacket;
    static GameObject dcPanel = null;
    static GameObject invitePanel;
    public static bool ready;
    /// <summary>
    /// Update loads the game once this equals 2; Ready adds this player, and CountPlus and
    /// CountMinus are public so other code can count the other player.
    /// </summary>
    static int countReady;

    /// <summary>
    /// Shared scratch references that every method overwrites; they carry nothing from one call to
    /// the next.
    /// </summary>
    static Text text;
    static Button button;

    // Use this for initialization
    void Start () {
        GameManager.actualScene = "INVITE";
        MyLanguage.setOnlineInviteMenuText(MainMenu.MLang);

        // Stops the screen from dimming while players wait in the lobby.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        countReady = 0;
        ready = false;

        dcPanel = GameObject.Find("dcPanel");
        invitePanel = GameObject.Find("invitePanel"); 
        dcPanel.SetActive(false);
        invitePanel.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gPlugin.leaveRoom();
            Application.LoadLevel("Menu");
            MainMenu.MyAds = true;
        }

        if (countReady == 2)
        {
            StartGame();
        }
    }
        
    public void AddPlayer(string color) {
        text = GameObject.Find(color + "Text").GetComponent<Text>();
        // A label still showing the unclaimed text (entry 8) means nobody took that color, so no
        // player is added for it.
        if (text.text != MainMenu.MLang[8])
        {
            MainMenu.myPlayers.Add(new MyPlayer(text.text, true, color, text.text));
        }
    }

    public void AddPlayers(){
        MainMenu.myPlayers.Clear();
        AddPlayer("red");
        AddPlayer("green");
        AddPlayer("blue");
        AddPlayer("yellow");
    }
    
    public static void setOnlinePlayer(string nameButton, string namePlayer, string nameGoogle) {
        // Freeing and claiming both sit inside the loop, so they run once per tagged button; with
        // at least one tagged button, the last pass always ends with nameButton showing nameGoogle
        // and disabled.
        foreach (GameObject playerButton in GameObject.FindGameObjectsWithTag("Players")) {
            text = GameObject.Find(playerButton.name + "Text").GetComponent<Text>();
            if (text.text == nameGoogle) {
                button = GameObject.Find(playerButton.name).GetComponent<Button>();
                button.interactable = true;
                text.text = MainMenu.MLang[8];
            }
            button = GameObject.Find(nameButton).GetComponent<Button>();
            text = GameObject.Find(nameButton + "Text").GetComponent<Text>();
            text.text = nameGoogle;
            button.interactable = false;
        }
    }

    public void ChangeInteractable(string nameButton) {
        foreach (GameObject playerButton in GameObject.FindGameObjectsWithTag("Players"))
        {
            text = GameObject.Find(playerButton.name + "Text").GetComponent<Text>();
            if (text.text == MainMenu.myName) {
                button = GameObject.Find(playerButton.name).GetComponent<Button>();
                button.interactable = true;
                text.text = MainMenu.MLang[8];
            }
        }
        button = GameObject.Find(nameButton).GetComponent<Button>();
        text = GameObject.Find(nameButton + "Text").GetComponent<Text>(); 
        text.text = MainMenu.myName;
        button.interactable = false;

        // The packet is 'B', the button name, ':' and this player's name in UTF-8, so tapping red
        // sends "Bred:" followed by the name; Ready reuses this buffer.
        buttonPacket = Encoding.UTF8.GetBytes('B' + nameButton + ":" + MainMenu.myName);
        gPlugin.Send(buttonPacket);
        Debug.Log('B' + nameButton + ":" + MainMenu.myName);
    }

    public void StartGame() {
        AddPlayers();
        // A single claimed color is enough to load the Game scene.
        if (MainMenu.myPlayers.Count >= 1)
        {
            Application.LoadLevel("Game");
        }
    }

    public bool DidIChoose() {
        foreach (GameObject playerButton in GameObject.FindGameObjectsWithTag("Players")) {
            text = GameObject.Find(playerButton.name + "Text").GetComponent<Text>();
            if (text.text == MainMenu.myName) {
                GameControl.MyColor = playerButton.name;
                return true;
            }
        }
        return false;
    }

    public void Ready() {
        // DidIChoose requires a button labelled with this player's name and stores that button's
        // name in GameControl.MyColor; the ready flag stops a second send.
        if (!ready && DidIChoose()) {
            ready = true;
            // Only the lead byte of the last claim packet changes, so the peer receives 'R'
            // followed by the same button and name.
            buttonPacket[0] = (byte)'R';
            gPlugin.Send(buttonPacket);
            button = GameObject.Find("ready").GetComponent<Button>();
            text = GameObject.Find("readyText").GetComponent<Text>();
            text.text = MainMenu.MLang[11];
            button.interactable = false;
            foreach (GameObject playerButton in GameObject.FindGameObjectsWithTag("Players")) {
                button = GameObject.Find(playerButton.name).GetComponent<Button>();
                button.interactable = false;
            }
            CountPlus();
        }
    }

    public static void CountPlus() {
        countReady++;
    }

    public static void CountMinus() {
        countReady--;
    }

    public static void surrender() {
        CountDownInvite.doCount = false;
        invitePanel.SetActive(false);
        dcPanel.SetActive(true);
        GameObject surrenderText = GameObject.Find("dcText");
        surrenderText.GetComponent<Text>().text = MainMenu.MLang[14];
    }

    public static void meSurrender() {
        CountDownInvite.doCount = false;
        invitePanel.SetActive(false);
        gPlugin.leaveRoom();
        dcPanel.SetActive(true);
        GameObject surrenderText = GameObject.Find("dcText");
        surrenderText.GetComponent<Text>().text = MainMenu.MLang[24];
    }


    public void Menu() {
        gPlugin.leaveRoom();
        Application.LoadLevel("Menu");
        MainMenu.MyAds = true;
    }
}

// The host's scenes: just the objects the scripts look up or the host needs, with their components.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The index of a colour is its seat: red 0, green 1, blue 2, yellow 3. Game uses this index
    /// for the corner tables, and Host.Show searches the array when it reads the die's colour.
    /// </summary>
    public static readonly string[] colors = { "red", "green", "blue", "yellow" };

    public static void Register()
    {
        // These names must match those passed to Player.Load and Application.LoadLevel, such as
        // "Menu" and "OnlineInviteMenu".
        Player.Register("Menu", Menu);
        Player.Register("InviteMenu", InviteMenu);
        Player.Register("OnlineInviteMenu", OnlineInviteMenu);
        Player.Register("Game", Game);
    }

    /// <summary>
    /// Each text name becomes a child label under a new root panel, with empty text.
    /// </summary>
    static GameObject Panel(string name, params string[] texts)
    {
        var panel = new GameObject(name);
        foreach (var t in texts) Label(t, panel.transform);
        return panel;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = new GameObject(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Menu()
    {
        // Several scripts share one object named GameManager, because SimpleIntentService sends
        // its callbacks to the object with that name.
        var gm = new GameObject("GameManager");
        gm.AddComponent<MainMenu>();
        gm.AddComponent<mySign>();
        gm.AddComponent<StaticCoroutine>();
        gm.AddComponent<GameManager>();
        var panel = Panel("Panel", "LudoParchisText", "OnlineEditionText", "offlineText", "onlineText", "inviteFriendText", "acceptInviteText", "moreGamesText");
        new GameObject("Flag", panel.transform).AddComponent<Image>();
        Panel("quitPanel", "ExitGameText", "yesText", "noText");
        var loading = Panel("loadingPanel", "loadingText");
        var bar = new GameObject("ProgressBar", loading.transform);
        bar.AddComponent<RectTransform>();
        bar.AddComponent<ProgressBar>();
        var clock = new GameObject("countTime", loading.transform);
        clock.AddComponent<Text>();
        clock.AddComponent<CountUp>();
        Panel("dcPanel", "dcText");
        Panel("langPanel");
    }

    static void InviteMenu()
    {
        new GameObject("InviteMenu").AddComponent<InviteMenu>();
        Label("SelectPlayersText", null);
        Label("readyText", null);
        Label("redText", null);
        // The three other seats start with the text "ANDROID", while redText starts empty.
        foreach (var c in new[] { "green", "blue", "yellow" }) Label(c + "Text", null, "ANDROID");
    }

    static void OnlineInviteMenu()
    {
        var gm = new GameObject("GameManager");
        gm.AddComponent<OnlineInviteMenu>();
        gm.AddComponent<GameManager>();
        gm.AddComponent<StaticCoroutine>();
        var panel = Panel("invitePanel", "SelectYourColor", "readyText");
        new GameObject("ready", panel.transform).AddComponent<Button>();
        foreach (var c in colors)
        {
            // Each colour's button is named after the colour and tagged "Players", and its label
            // is named after the colour plus "Text".
            var button = new GameObject(c, panel.transform) { tag = "Players" };
            button.AddComponent<Button>();
            Label(c + "Text", button.transform);
        }
        var countDown = new GameObject("countDown", panel.transform);
        countDown.AddComponent<Text>();
        countDown.AddComponent<CountDownInvite>();
        Panel("dcPanel", "dcText");
    }

    static void Game()
    {
        var gm = new GameObject("GameManager");
        gm.AddComponent<GameControl>();
        gm.AddComponent<GameManager>();
        gm.AddComponent<AiComputer>();
        gm.AddComponent<AutoPilot>();
        gm.AddComponent<StaticCoroutine>();
        gm.AddComponent<myResponseTimer>();
        // The die starts at y = -8.5, just above the pieces at y = -8.9.
        var dice = new GameObject("dicec");
        dice.transform.position = new Vector3(0, -8.5f, 0);
        // Host.Show reads the die's colour from materials[0].
        dice.AddComponent<Renderer>().materials = new[] { new Material { name = "dice" }, new Material { name = "pips" } };
        dice.AddComponent<BoxCollider>();
        dice.AddComponent<Rigidbody>();
        dice.AddComponent<MouseButton>();
        dice.AddComponent<ChangeColorCube>();
        var square = new GameObject("SquareDice");
        square.AddComponent<Renderer>().enabled = false;
        square.AddComponent<diceEffect>();
        // The four Circle renderers start off. Show reports a ring when an enabled one stands at a
        // piece's position.
        for (int i = 1; i <= 4; i++)
        {
            var circle = new GameObject("Circle" + i);
            circle.AddComponent<Renderer>().enabled = false;
            circle.AddComponent<figureEffect>();
        }
        // Each colour's home spots lie in its own corner, off the track.
        var figures = new GameObject("Figures");
        // Corner centres by colour index: red (-3, 3), green (3, 3), blue (3, -3), yellow (-3,
        // -3).
        float[] cornerX = { -3, 3, 3, -3 }, cornerZ = { 3, 3, -3, -3 };
        for (int c = 0; c < 4; c++)
        {
            for (int i = 0; i < 4; i++)
            {
                var figure = new GameObject(colors[c] + (i + 1), figures.transform) { tag = "Figures" };
                // Each colour's four pieces form a 2×2 block centred on its corner, with i % 2
                // stepping x and i / 2 stepping z. For green2 (c = 1, i = 1), x = 3 + 1 - 0.5 =
                // 3.5 and z = 3 + 0 - 0.5 = 2.5. The names red1 to yellow4 are the ones
                // GameControl finds by colour and number.
                figure.transform.position = new Vector3(cornerX[c] + (i % 2) - 0.5f, -8.9f, cornerZ[c] + (i / 2) - 0.5f);
                figure.AddComponent<FigureMove>();
            }
        }
        foreach (var sound in new[] { "DiceRoll", "Move", "Kick" }) new GameObject(sound).AddComponent<AudioSource>();
        var countDown = new GameObject("countDown");
        countDown.AddComponent<Text>();
        countDown.AddComponent<CountDown>();
        Label("infoText", null);
        // GameControl.Start finds quitPanel, infoText and dicec by these names and hides the
        // panel.
        Panel("quitPanel", "quitText", "likeText", "yesText", "noText");
    }
}

/*
 * Plays online against a simulated peer. The "peer" commands make the other side join, send
 * packets, cancel, leave or pause, while Java.SimpleIntentService records every plugin call as
 * text in calls and every outgoing packet in sent. toLobby and toGame build on each other, so most
 * tests begin in the lobby or in a started game with this device as red (Ann) and the peer as
 * green (Bob). Lobby packets seen here are a claim, B followed by colour:name, and a ready, R
 * followed by colour:name. In the game, a roll is sent as a D packet, a move as the piece's name,
 * and a timeout as "S". Timers and internet or sign-in retries are checked by waiting in simulated
 * seconds.
 */
using System.Linq;
using Java;
using UnityEngine;
using Xunit;
using static Session;

public class OnlineTests
{
    /// <summary>
    /// The room only opens about 4 seconds after the quick-game press, as the first test shows, so
    /// the peer joins after that wait.
    /// </summary>
    static readonly string[] toLobby = { "account Ann", "wait 0.1", "click GameManager quickGameButton", "wait 4", "peer join", "wait 0.1" };
    /// <summary>
    /// Ann claims red, the peer claims green, and both send ready, which starts the game with red
    /// to move.
    /// </summary>
    static readonly string[] toGame = toLobby.Concat(new[] { "click GameManager ChangeInteractable red", "peer say Bgreen:Bob", "click GameManager Ready", "peer say Rgreen:Bob", "wait 0.1" }).ToArray();

    [Fact]
    public void QuickGameWaitsWithTheBarAndClockThenOpensTheLobbyWhenThePeerJoins()
    {
        string run = Start("account Ann", "wait 0.1", "click GameManager quickGameButton", "wait 3");
        Assert.Equal("Finding players", Text("loadingText"));
        Assert.Equal("00:02", Text("countTime"));
        Assert.True(GameObject.Find("ProgressBar").GetComponent<RectTransform>().rect.width > 10);
        // At 3 seconds the bar and clock have advanced, but no room has been opened yet; the room
        // opens during the following second.
        Assert.DoesNotContain("room open", run);
        Assert.Contains("plugin: quick game: room open, waiting for a peer", Do("wait 1"));
        Do("peer join", "wait 0.1");
        Assert.Equal("OnlineInviteMenu", Player.scene);
        Assert.Equal("SELECT", Text("redText"));
        Assert.False(MainMenu.loadingP);
    }

    [Theory]
    [InlineData("inviteFriendButton", "friend invite")]
    [InlineData("inviteAcceptButton", "accept invite")]
    public void InviteAndAcceptOpenARoomThatLeadsToTheLobby(string button, string call)
    {
        // Both invite paths open a room within a second, and the main Panel stays up until the
        // peer joins.
        Assert.Contains("plugin: " + call + ": room open", Start("account Ann", "wait 0.1", "click GameManager " + button, "wait 1"));
        Assert.NotNull(GameObject.Find("Panel"));
        Do("peer join", "wait 0.1");
        Assert.Equal("OnlineInviteMenu", Player.scene);
    }

    [Fact]
    public void LobbyClaimsAColourShowsThePeersClaimAndStartsWhenBothAreReady()
    {
        Start(toLobby);
        Assert.Contains("plugin: sent Bred:Ann", Do("click GameManager ChangeInteractable red"));
        // The peer's second claim replaces its first, so green goes back to SELECT, blue shows
        // Bob, and the locked colours are red and blue.
        Do("peer say Bgreen:Bob", "peer say Bblue:Bob");
        Assert.Equal("SELECT", Text("greenText"));
        Assert.Equal("Bob", Text("blueText"));
        Assert.Contains("  locked: red blue", Do("show"));
        // Pressing Ready twice sends exactly one ready packet.
        Assert.Contains("plugin: sent Rred:Ann", Do("click GameManager Ready", "click GameManager Ready"));
        Assert.Equal("Waiting", Text("readyText"));
        Assert.Single(SimpleIntentService.sent, p => p[0] == 'R');
        Do("peer say Rblue:Bob", "wait 0.1");
        Assert.Equal("Game", Player.scene);
        Assert.Equal("red", GameControl.MyColor);
        // Players are ordered by colour, red before blue, and are named by their accounts, so Ann
        // has the first turn.
        Assert.Equal(new[] { "red:Ann", "blue:Bob" }, MainMenu.myPlayers.Select(p => p.name + ":" + p.onlineName));
        Assert.Equal("Ann is on Turn", Text("infoText"));
    }

    [Fact]
    public void OnlineGameSendsThisDevicesRollAndMoveAndReplaysThePeers()
    {
        Start(toGame);
        Place("red1", 4);
        Place("red2", 10);
        Place("green1", 2);
        Place("green2", 9);
        // The local tap goes out as a D packet whose exact text the test pins.
        Assert.Contains("plugin: sent D1013:0", Do("tap dicec 100 0", "wait 0.5"));
        int roll = MouseButton.Now;
        // The chosen piece's name is sent as the move.
        Assert.Contains("plugin: sent red1", Do("tap red1", "wait 2"));
        Assert.Equal(4 + roll, Square("red1"));
        Assert.Equal("green", GameControl.whosTurn);
        // The local tap comes on the peer's turn and sends nothing, so only one D packet exists at
        // the end. The peer's throw and its move of green2 are replayed here.
        Do("tap dicec 100 0", "peer say D1000:-1000", "peer say green2", "wait 2");
        // The peer's roll is read from the first character after "die: " in the show output.
        int peerRoll = int.Parse(Do("show").Split("die: ")[1].Substring(0, 1));
        // Green2 was placed at 9, which is square 20, so it ends 20 + peerRoll. Green1 stays on
        // square 13.
        Assert.Equal(9 + 11 + peerRoll, Square("green2"));
        Assert.Equal(13, Square("green1"));
        Assert.Single(SimpleIntentService.sent, p => p[0] == 'D');
    }

    [Fact]
    public void TwoBytePacketThrowsLikeTheSendersFixedThrow()
    {
        Start(toGame);
        Do("tap dicec 100 0", "wait 0.5");
        Assert.Equal("green", GameControl.whosTurn);
        var before = GameObject.Find("dicec").transform.eulerAngles;
        // A two-character D packet is expected to throw exactly like a force of (1000, -1000,
        // -1000).
        SimpleIntentService.PeerSay("D\u0003");
        Do("wait 0.5");
        var replayed = GameObject.Find("dicec").transform.eulerAngles;
        // The die is put back on the face it showed before the replay, because AddForce's result
        // depends on that face.
        GameObject.Find("dicec").transform.eulerAngles = before;
        GameObject.Find("dicec").GetComponent<Rigidbody>().AddForce(1000, -1000, -1000);
        Assert.Equal(replayed, GameObject.Find("dicec").transform.eulerAngles);
    }

    [Fact]
    public void EveryPluginCallReachesTheJavaSideWithItsArguments()
    {
        Start("account Ann", "wait 0.1");
        // The startup sign-in is cleared so that only the calls below are compared.
        SimpleIntentService.calls.Clear();
        gPlugin.AndroidCallNonStatic();
        gPlugin.testovaci();
        gPlugin.signInOnly();
        gPlugin.quickGame();
        gPlugin.inviteFriend();
        gPlugin.inviteAccept();
        gPlugin.Send(new byte[] { 83 });
        gPlugin.achievement("a1");
        gPlugin.achievementInc("a2", 3);
        gPlugin.achievementInc("a2", 4);
        gPlugin.leaderBoard("l1", 50);
        gPlugin.leaderBoard("l1", 20);
        gPlugin.achievements();
        gPlugin.leaderBoards();
        gPlugin.leaveRoom();
        gPlugin.myApplicationPause(true);
        gPlugin.myDefSound();
        gPlugin.myLog("hello");
        gPlugin.signOut();
        gPlugin.signIn();
        // achievementInc adds up, 3 then 7, and a leaderboard keeps the best score, 50 even after
        // 20. The one-byte packet 83 is listed as "sent S".
        Assert.Equal(new[] { "nonStaticMethod", "testovaci", "signed in as Ann", "quick game: room open, waiting for a peer", "friend invite: room open, waiting for a peer",
            "accept invite: room open, waiting for a peer", "sent S", "achievement unlocked a1", "achievement a2 incremented to 3", "achievement a2 incremented to 7",
            "leaderboard l1 score 50, best 50", "leaderboard l1 score 20, best 50", "achievements list shown", "leaderboards list shown", "left the room",
            "application paused True", "myDefSound", "log hello", "signed out", "signed in as Ann" }, SimpleIntentService.calls);
    }

    [Fact]
    public void ConnectionChecksFollowTheInternet()
    {
        Start();
        Assert.True(myCheckConnection.CheckConnection());
        Assert.True(myCheckConnection.HasConnection());
        Do("internet off");
        Assert.False(myCheckConnection.CheckConnection());
        Assert.False(myCheckConnection.HasConnection());
    }

    [Fact]
    public void WithoutInternetTheLoadingPanelSaysSoAndRetries()
    {
        string run = Start("account Ann", "internet off", "wait 0.1", "click GameManager quickGameButton", "wait 1");
        Assert.Equal("Turn on internet!", Text("loadingText"));
        // When the internet returns after about 6 seconds, the panel does not retry at once.
        Do("wait 5", "internet on", "wait 0.1");
        Assert.Equal("Turn on internet!", Text("loadingText"));
        // Within the next 8 seconds a retry finds the connection and opens the room.
        run = Do("wait 8");
        Assert.Equal("Finding players", Text("loadingText"));
        Assert.Contains("plugin: quick game: room open", run);
    }

    [Fact]
    public void FailedSignInAsksToSignInAndRetriesUntilItSucceeds()
    {
        string run = Start("wait 0.1", "click GameManager quickGameButton", "wait 1");
        Assert.Equal("Sign in with Google", Text("loadingText"));
        // With no account, sign-in is retried and fails again within 5 seconds.
        Assert.Contains("sign-in failed", Do("wait 5"));
        // Once an account exists, the next retry signs in and goes straight on to open the
        // quick-game room.
        run = Do("account Ann", "wait 5");
        Assert.Contains("plugin: signed in as Ann", run);
        Assert.Contains("plugin: quick game: room open", run);
        Assert.Equal("Finding players", Text("loadingText"));
    }

    [Fact]
    public void EscapeOnTheLoadingPanelLeavesTheRoomAndACancelledRoomReturnsToTheMenu()
    {
        Start("account Ann", "wait 0.1", "click GameManager quickGameButton", "wait 4");
        // Escape on the loading panel leaves the room and shows the main Panel again.
        Assert.Contains("plugin: left the room", Do("key escape"));
        Assert.NotNull(GameObject.Find("Panel"));
        Assert.Null(GameObject.Find("loadingPanel"));
        // A room cancelled by the peer returns to the main Panel and resets loadingP and
        // OnlineGame.
        Do("click GameManager quickGameButton", "wait 4", "peer cancel");
        Assert.NotNull(GameObject.Find("Panel"));
        Assert.False(MainMenu.loadingP);
        Assert.Equal("None", MainMenu.OnlineGame);
    }

    [Fact]
    public void LobbyCountdownTimesOutBeforeReadyAndBlamesThePeerAfter()
    {
        // The lobby countdown runs out within 60 seconds. Without Ready, this device is blamed
        // ("Timed out!") and leaves the room.
        string run = Start(toLobby.Concat(new[] { "wait 60" }).ToArray());
        Assert.Equal("Timed out!", Text("dcText"));
        Assert.Contains("plugin: left the room", run);
        // Once this device is Ready, the same timeout blames the peer.
        Start(toLobby.Concat(new[] { "click GameManager ChangeInteractable red", "click GameManager Ready", "wait 60" }).ToArray());
        Assert.Equal("Enemy disconnected", Text("dcText"));
        Do("click GameManager Menu");
        Assert.Equal("Menu", Player.scene);
    }

    [Fact]
    public void TurnCountdownEndsTheGameForWhoeverRanOut()
    {
        // With red to move and no action for 60 seconds, this device's own turn times out.
        string run = Start(toGame.Concat(new[] { "wait 60" }).ToArray());
        Assert.Equal("Timed out!", Text("infoText"));
        Assert.Contains("plugin: left the room", run);
        // The tap gives a 5 with no piece out, so it passes the turn to green. When green's turn
        // runs out, this device sends the one-byte "S" packet and shows the disconnect text.
        Start(toGame.Concat(new[] { "tap dicec 100 0", "wait 61" }).ToArray());
        Assert.Equal(new byte[] { 83 }, SimpleIntentService.sent.Last());
        Assert.Equal("Enemy disconnected", Text("dcText"));
        // The peer's "S" packet ends the game on this side with "Timed out!".
        Start(toGame.Concat(new[] { "peer say S", "wait 1.1" }).ToArray());
        Assert.Equal("Timed out!", Text("infoText"));
        Start(toGame.Concat(new[] { "tap dicec 100 0", "wait 0.5" }).ToArray());
        for (int i = 1; i <= 4; i++)
        {
            Place("green" + i, 48 - i);
            // The turn clock is put back to 60 after each placement, and the 61-second wait that
            // follows comes after green has won.
            CountDown.timeLeft = 60;
        }
        Do("wait 61");
        // A finished game is not ended by the turn clock: the scene stays Game, the win text
        // stays, and no one-byte packet is sent.
        Assert.Equal("Game", Player.scene);
        Assert.Equal("Bob has won!", Text("infoText"));
        Assert.DoesNotContain(SimpleIntentService.sent, p => p.Length == 1);
    }

    [Fact]
    public void PeerLeavingEndsTheLobbyAndTheGame()
    {
        // A peer leaving ends the lobby within 1.1 seconds with the disconnect text.
        Start(toLobby.Concat(new[] { "peer leave", "wait 1.1" }).ToArray());
        Assert.Equal("Enemy disconnected", Text("dcText"));
        // During a game, the peer leaving returns to the Menu scene. A later Escape then asks the
        // plugin to leave a room that no longer exists, and the main Panel is shown.
        Start(toGame.Concat(new[] { "peer leave", "wait 1.1" }).ToArray());
        Assert.Equal("Menu", Player.scene);
        Assert.Equal("Enemy disconnected", Text("dcText"));
        Assert.Contains("plugin: leave room: no room", Do("key escape"));
        Assert.NotNull(GameObject.Find("Panel"));
    }

    [Fact]
    public void PausesAreToldToThePeerAndThePeersPauseBlamesIt()
    {
        // This device's pause is passed on through the plugin.
        Assert.Contains("plugin: application paused True", Start(toGame.Concat(new[] { "pause" }).ToArray()));
        // The peer's pause sets enemyPauseB, and 60 seconds later the peer is treated as
        // disconnected.
        Do("resume", "peer pause on");
        Assert.True(GameControl.enemyPauseB);
        Do("wait 60");
        Assert.Equal("Enemy disconnected", Text("dcText"));
    }
}

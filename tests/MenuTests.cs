/*
 * Covers the main menu and the seat setup scene through the scripted sessions of Session. Results
 * are read from on-screen texts, the scene name, PlayerPrefs, MainMenu's static fields and the
 * console output that Start and Do return. That output includes the plugin's lines, the "open"
 * lines from Application.OpenURL and the quit message, so a test can check which outside calls
 * were made. The language tests set the device language before the menu loads, and the seat tests
 * press colour buttons by message, as the game's own buttons would.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
    [Fact]
    public void MenuStartsInTheDeviceLanguageSignsInOnceAndAsksForABanner()
    {
        // The language command comes before the first wait, so the menu builds its texts in Czech
        // from the start.
        string run = Start("language Czech", "wait 0.1");
        Assert.Equal("Člověče, nezlob se !", Text("LudoParchisText"));
        Assert.Equal("Internetová Hra", Text("onlineText"));
        // No account has been given, so the sign-in attempted at startup fails, and the output
        // records it.
        Assert.Contains("plugin: sign-in failed: no account", run);
        Assert.Contains("ad: banner YOUR_BANNER_AD_UNIT_ID", run);
        Assert.Null(GameObject.Find("dcPanel"));
        // Going to the seat setup and back with Escape must not start another sign-in.
        run = Do("click GameManager playButton", "key escape", "wait 0.1");
        Assert.Equal("Menu", Player.scene);
        Assert.DoesNotContain("sign-in", run);
    }

    [Fact]
    public void LanguageWithNoTextsFallsBackToEnglishButIsKept()
    {
        // Italian has no texts of its own, so English is shown, but the saved language setting
        // still says Italian.
        Start("language Italian", "wait 0.1");
        Assert.Equal("Ludo Parchis", Text("LudoParchisText"));
        Assert.Equal("Italian", PlayerPrefs.GetString("language"));
    }

    [Fact]
    public void LanguagePanelSwitchesEveryMenuTextAndTheFlag()
    {
        Start("wait 0.1", "click GameManager langPanelButton");
        Assert.NotNull(GameObject.Find("langPanel"));
        Do("click GameManager langChangeButton German");
        Assert.Null(GameObject.Find("langPanel"));
        Assert.Equal("Mensch!", Text("LudoParchisText"));
        // The flag's sprite is named after its load path, because Resources.Load names every asset
        // by its path.
        Assert.Equal("flags/German", GameObject.Find("Flag").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Do("key escape");
        // The quit question also follows the newly chosen language.
        Assert.Equal("SPIEL BEENDEN ?", Text("ExitGameText"));
        Assert.Equal("JA", Text("yesText"));
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Start("wait 0.1", "key escape");
        Assert.NotNull(GameObject.Find("quitPanel"));
        // The quit panel replaces the main Panel, and "no" brings the Panel back.
        Assert.Null(GameObject.Find("Panel"));
        Do("click GameManager noButton");
        Assert.Null(GameObject.Find("quitPanel"));
        Assert.NotNull(GameObject.Find("Panel"));
        Assert.Contains("application quits", Do("key escape", "click GameManager yesButton"));
        Assert.True(Player.quit);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        // Each button is expected to print one "open" line with its page address, which is how
        // Application.OpenURL reports here.
        string run = Start("wait 0.1", "click GameManager rateButton", "click GameManager moreGamesButton", "click GameManager fbButton");
        Assert.Contains("open https://play.google.com/store/apps/details?id=exampleGames.Ludo.Parchis", run);
        Assert.Contains("open https://play.google.com/store/apps/details?id=exampleGames.BattleShips", run);
        Assert.Contains("open https://www.facebook.com/ExampleGamesPage/", run);
    }

    [Fact]
    public void AchievementsAndLeaderboardsShowWhenSignedInElseTheySignIn()
    {
        // The account command lets the startup sign-in succeed. Both list buttons then show their
        // lists instead of signing in.
        string run = Start("account Ann", "wait 0.1", "click GameManager achievmentButton", "click GameManager leaderboardButton");
        Assert.Contains("plugin: signed in as Ann", run);
        Assert.Equal("Ann", MainMenu.myName);
        Assert.Contains("plugin: achievements list shown", run);
        Assert.Contains("plugin: leaderboards list shown", run);
        Assert.Contains("plugin: signed out", Do("click GameManager signoutButton"));
        // Signing out sets Logged to "false", and the next leaderboard press signs in again.
        Assert.Equal("false", MainMenu.Logged);
        Assert.Contains("plugin: signed in as Ann", Do("click GameManager leaderboardButton"));
    }

    [Fact]
    public void SignInButtonFailsWithNoAccount()
    {
        string run = Start("wait 0.1", "click GameManager signButton");
        // Splitting on the message and subtracting one counts two failures: one from the startup
        // sign-in and one from the button.
        Assert.Equal(2, run.Split("plugin: sign-in failed: no account").Length - 1);
        Assert.Null(Java.SimpleIntentService.signedIn);
    }

    [Fact]
    public void SeatSetupCyclesSelectHumanAndroidAndNeedsTwoSeats()
    {
        Start("wait 0.1", "click GameManager playButton", "wait 0.1");
        Assert.Equal("InviteMenu", Player.scene);
        // Red starts as a named human seat. In the steps that follow, green's presses go through
        // SELECT, a typed name and ANDROID.
        Assert.Equal("red-player", Text("redText"));
        Do("click InviteMenu ChangeButton green");
        Assert.Equal("SELECT", Text("greenText"));
        Do("click InviteMenu ChangeButton green", "type Annabelle the very long name");
        // The typed name is cut to its first 20 characters and also saved as myName.
        Assert.Equal("Annabelle the very l", Text("greenText"));
        Assert.Equal("Annabelle the very l", PlayerPrefs.GetString("myName"));
        Do("click InviteMenu ChangeButton green");
        Assert.Equal("ANDROID", Text("greenText"));
        // Green's fourth press, blue's one press and yellow's one press leave only red seated. The
        // start is refused, and the scene stays InviteMenu.
        Do("click InviteMenu ChangeButton green", "click InviteMenu ChangeButton blue", "click InviteMenu ChangeButton yellow", "click InviteMenu StartGame");
        Assert.Equal("InviteMenu", Player.scene);
        Assert.Single(MainMenu.myPlayers);
        Do("click InviteMenu ChangeButton yellow", "click InviteMenu ChangeButton yellow", "click InviteMenu StartGame");
        Assert.Equal("Game", Player.scene);
        // Each seat is recorded as its colour, its shown name and whether a person plays it.
        // Yellow's three presses made it an android seat.
        Assert.Equal(new[] { "red:red-player:True", "yellow:yellow-android:False" }, MainMenu.myPlayers.Select(p => p.name + ":" + p.onlineName + ":" + p.human));
    }

    [Fact]
    public void TheNameKeyboardWritesOnlyTheSeatThatOpenedIt()
    {
        // Red's press comes last, so the name keyboard is open for red when the following messages
        // arrive.
        Start("wait 0.1", "click GameManager playButton", "wait 0.1", "click InviteMenu ChangeButton green", "click InviteMenu ChangeButton yellow", "click InviteMenu ChangeButton red");
        // The keyboard stays open while another colour is pressed and a start with one seat fails.
        var invite = GameObject.Find("InviteMenu");
        Player.Frame(() => invite.SendMessage("ChangeButton", "blue"));
        Player.Frame(() => invite.SendMessage("StartGame"));
        Do("type Cleo");
        Assert.Equal("InviteMenu", Player.scene);
        // Blue's press and the refused start happen while the keyboard is open, yet the typed name
        // must land only on red.
        Assert.Equal(new[] { "Cleo", "SELECT", "SELECT" }, new[] { Text("redText"), Text("blueText"), Text("yellowText") });
    }
}

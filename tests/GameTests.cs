/*
 * Each test drives the game scene through the scripted commands of Session's Start and Do, whose
 * returned text holds what was printed during the run. Tests mix those commands with direct writes
 * to static game state, such as MouseButton.Now, GameControl.whosTurn and MainMenu.Logged, and
 * with calls such as setMe, which move a piece without a tap. Results come back through Show's
 * text lines, Square, Text and the game's static fields. Most tests share the menu clicks in
 * twoHumans, so red starts and green takes the next turn. The assertions fit a 44-square ring: a
 * green piece placed at 2 reads square 13 and one placed at 41 reads 8, so green's squares sit 11
 * past its own count, modulo 44.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Session;

public class GameTests
{
    /// <summary>
    /// Green gets two presses, while blue and yellow get one each, which MenuTests shows leaves a
    /// seat at SELECT. Later tests therefore expect red and green to be the only seats, with green
    /// announced as "green-player".
    /// </summary>
    static readonly string[] twoHumans = { "wait 0.1", "click GameManager playButton", "click InviteMenu ChangeButton green", "click InviteMenu ChangeButton green",
        "click InviteMenu ChangeButton blue", "click InviteMenu ChangeButton yellow", "click InviteMenu StartGame", "wait 0.2" };

    [Fact]
    public void ComputerSeatsPlayToAWinner()
    {
        Start("wait 0.1");
        // The seed is set after Start so that the computer seats' choices repeat from run to run;
        // setting it replaces the generator that Random.Range draws from.
        UnityEngine.Random.seed = 7;
        // Only red is pressed, twice, and the test expects the winner to be an "-android" seat
        // after 600 simulated seconds.
        string run = Do("click GameManager playButton", "click InviteMenu ChangeButton red", "click InviteMenu ChangeButton red", "click InviteMenu StartGame", "wait 600");
        Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", run);
        Assert.DoesNotContain("error", run);
        Assert.True(GameControl.finished);
        string winner = GameControl.whosTurn;
        Assert.Equal(winner + "-android has won!", Text("infoText"));
        Assert.All(Enumerable.Range(1, 4), i => Assert.True(Piece(winner + i).ActualPosition > 44));
        // The die line of the show output is expected to end with the winner's colour, since the
        // turn no longer moves once the game is finished.
        Assert.Contains(Show(), s => s.StartsWith("  die: ") && s.EndsWith(winner));
    }

    static string[] Show()
    {
        // The show output is split into lines with any carriage return trimmed, so that whole
        // lines such as "  red1: square 4, ring" can be matched exactly.
        return Do("show").Split('\n').Select(s => s.TrimEnd('\r')).ToArray();
    }

    [Fact]
    public void HumanRollsMarksTheMovablePiecesAndMovesOneByTheDie()
    {
        Start(twoHumans);
        Place("red1", 4);
        Place("red2", 10);
        // The die's resting face depends only on the force and the face it held before, so this
        // same tap gives exactly 5 in RollWithNoMovablePiecePassesTheTurn. Here the test only
        // requires a number that is not a six.
        Do("tap dicec 100 0", "wait 0.5");
        int roll = MouseButton.Now;
        Assert.InRange(roll, 1, 5);
        // "ring" marks the pieces that the roll allows to move.
        Assert.Contains("  red1: square 4, ring", Show());
        Assert.Contains("  red2: square 10, ring", Show());
        Do("tap red1", "wait 0.1");
        // A tenth of a second after the tap, red1 has gone one square, from 4 to 5, so a piece
        // steps one square at a time rather than jumping.
        Assert.Contains("  red1: square 5, moving", Show());
        Do("wait 2");
        Assert.Equal(4 + roll, Square("red1"));
        Assert.Equal("green", GameControl.whosTurn);
        Assert.Equal("green-player is on Turn", Text("infoText"));
        // The die line keeps the last roll and names the colour whose turn comes next.
        Assert.Contains("  die: " + roll + ", green", Show());
        Do("key escape");
        Assert.Equal("EXIT TO MENU ?", Text("quitText"));
        // "No" closes the exit question. A second Escape reopens it, and "yes" loads the Menu
        // scene.
        Do("click GameManager noButton", "key escape", "click GameManager yesButton");
        Assert.Equal("Menu", Player.scene);
    }

    [Fact]
    public void SixBringsAPieceOutOntoItsFirstSquareAndRollsAgain()
    {
        Start(twoHumans);
        // A piece still at home cannot move on a 5.
        Assert.False(CanMove("red1", 5));
        // This tap gives a six. It brings red1 out onto square 0, keeps the turn with red, and
        // leaves the die ready to roll again.
        Do("tap dicec 30 80", "wait 1");
        Assert.Equal(0, Square("red1"));
        Assert.Equal("red", GameControl.whosTurn);
        Assert.Equal(1, GameControl.tah);
        Assert.True(MouseButton.CanRoll);
        // The turn and the die are set by hand, so green1 can be brought out without a tap; square
        // 11 is green's first square.
        GameControl.whosTurn = "green";
        MouseButton.Now = 6;
        Piece("green1").setMe();
        Do("wait 1");
        Assert.Equal(11, Square("green1"));
    }

    [Fact]
    public void RollWithNoMovablePiecePassesTheTurn()
    {
        Start(twoHumans);
        Do("tap dicec 100 0", "wait 0.5");
        // A 5 with every red piece at home (-1) leaves nothing to move, so the turn passes
        // straight to green.
        Assert.Equal(5, MouseButton.Now);
        Assert.Equal("green", GameControl.whosTurn);
        Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(-1, Square("red" + i)));
    }

    [Fact]
    public void LandingOnAnotherColourSendsItHomeAndOwnColourBlocks()
    {
        Start(twoHumans);
        // Signing in is faked here so that the capture reports its achievement, checked at the
        // end.
        MainMenu.Logged = "true";
        Place("red1", 10);
        Place("red2", 12);
        Place("green1", 2);
        // Red1 on 10 with a 2 would land on red2 at 12, a square held by its own colour, so the
        // move is refused.
        Assert.False(CanMove("red1", 2));
        // CanKick is cleared first, so the next assertion shows that CanMove itself records red1
        // as the piece able to capture on square 13.
        AiComputer.CanKick = null;
        Assert.True(CanMove("red1", 3));
        Assert.Equal("red1", AiComputer.CanKick.name);
        Assert.Equal(13, Square("green1"));
        Piece("red1").setMe();
        Do("wait 2");
        Assert.Equal(13, Square("red1"));
        // The captured green piece goes back home (-1) while red1 takes its square.
        Assert.Equal(-1, Square("green1"));
        Assert.Contains("  green1: home", Show());
        Assert.Equal(100, Social.progress[MainMenu.KickThemAll]);
    }

    [Fact]
    public void PiecesEnterTheirHomeLaneAndNoRollTakesThemPastItsEnd()
    {
        Start(twoHumans);
        Place("red1", 42);
        // Red's count of 42 plus 4 ends at square 46, inside red's lane. From there a 1 still fits
        // but a 2 would run past the lane's end.
        Assert.True(CanMove("red1", 4));
        Piece("red1").setMe();
        Do("wait 2");
        Assert.Equal(46, Square("red1"));
        Assert.False(CanMove("red1", 2));
        Assert.True(CanMove("red1", 1));
        GameControl.whosTurn = "green";
        Place("green1", 41);
        // Green's own count of 41 shows as square 8, since (41 + 11) mod 44 = 8. A further 5 takes
        // it to 46 in its own count, which is square 50 in its lane, and from there a 2 no longer
        // fits.
        Assert.Equal(8, Square("green1"));
        Assert.True(CanMove("green1", 5));
        Piece("green1").setMe();
        Do("wait 2");
        Assert.Equal(50, Square("green1"));
        Assert.False(CanMove("green1", 2));
    }

    [Fact]
    public void FourPiecesInTheLaneWinAndStopTheGame()
    {
        Start(twoHumans);
        // Counts 47, 46, 45 and 44 fill all four lane squares, and the game is expected to finish
        // on the placement itself, with no wait.
        for (int i = 1; i <= 4; i++) Place("red" + i, 48 - i);
        Assert.True(GameControl.finished);
        Assert.Equal("red-player has won!", Text("infoText"));
        // After a win, a tap that would otherwise be a six neither rolls the die nor changes the
        // turn.
        Do("tap dicec 30 80", "wait 1");
        Assert.Equal("red", GameControl.whosTurn);
        Assert.False(MouseButton.Rolling);
    }

    [Fact]
    public void ThirdSixInARowReportsTheAchievementWhenSignedIn()
    {
        Start(twoHumans);
        var die = GameObject.Find("dicec").GetComponent<MouseButton>();
        // Each roll value is set and then checked in turn while signed out. The first four sixes
        // report nothing, and the 5 breaks the run.
        foreach (int roll in new[] { 6, 6, 6, 6, 5, 6, 6 })
        {
            MouseButton.Now = roll;
            die.TripleSixAchiev();
        }
        Assert.Empty(Social.progress);
        MainMenu.Logged = "true";
        // Signed in now, with Now still 6 from the last two rolls, this call is the third six in a
        // row since the 5, and it reports the achievement at full progress.
        die.TripleSixAchiev();
        Assert.Equal(100, Social.progress[MainMenu.TripleSix]);
    }

    [Fact]
    public void ReplyTimerWithNoResetSurrendersToTheDisconnectPanel()
    {
        Start(twoHumans);
        // The first wait of 4 seconds and the reset keep the scene in Game even 2 seconds later.
        // After a fresh check with no reset, 5.1 seconds is enough to end the game on the
        // disconnect panel.
        myResponseTimer.checkResponse();
        Do("wait 4");
        myResponseTimer.resetTimer();
        Do("wait 2");
        Assert.Equal("Game", Player.scene);
        myResponseTimer.checkResponse();
        Do("wait 5.1");
        Assert.Equal("Menu", Player.scene);
        Assert.Equal("Enemy disconnected", Text("dcText"));
    }
}

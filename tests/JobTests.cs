/*
 * Plays one short run of the example for each feature and checks what it prints. Game.States keeps
 * only the lines starting with t=, one printed after each command, so states[i] is the state after
 * command i counting from zero. Other printed lines, such as sounds and the GameCircle and
 * Everyplay messages, are matched as whole lines or by prefix.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// One short test for each thing the game does, each played through the example.
public class JobTests
{
    [Fact]
    public void PlayARunCountsTheScoreUpInTheDigits()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(1, "wait 1; wait 1"));
        Assert.True(states[1].Number("score") > states[0].Number("score"));
        // digits is the score padded with zeros to nine places, so a score of 1234 shows as
        // 000001234.
        Assert.Equal(states[1]["score"].PadLeft(9, '0'), states[1]["digits"]);
    }

    [Fact]
    public void SteeringMovesOneLaneByKeyAndTouch()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(7, "wait 1.5; key left; wait 0.5; click right; wait 0.5"));
        // states[2] comes after the key press and half a second of movement, one lane left at x
        // -0.37; the touch on the right then brings him back to the middle lane at 0.
        Assert.Equal(-0.37, states[2].Number("x"), 2);
        Assert.Equal(0, states[4].Number("x"), 2);
    }

    [Fact]
    public void StuntDiveRaisesSpeedAndBonusWhileDownIsHeld()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(1,
            "wait 3; key left; wait 1; hold down; wait 0.5; release down; wait 0.1; press down; wait 0.3; lift down; wait 0.1"));
        // With down held from command 3, state 4 reads speed 6. After the release, state 6 drops
        // back to speed 2 and bonus 0. The press and lift pair does the same at states 8 and 10.
        Assert.Equal("6", states[4]["speed"]);
        Assert.True(states[4].Number("bonus") > 0);
        Assert.NotEqual("-", states[4]["bonussprite"]);
        Assert.True(states[4].Number("score") - states[2].Number("score") > 100);
        Assert.Equal(("2", "0"), (states[6]["speed"], states[6]["bonus"]));
        Assert.Equal("6", states[8]["speed"]);
        Assert.Equal("2", states[10]["speed"]);
    }

    [Fact]
    public void CrashEndsTheRunAndTheMenuSlidesIn()
    {
        string[] lines = Game.Play(1, "wait 3; " + Game.Repeat("wait 0.1", 5) + "wait 6");
        List<Dictionary<string, string>> states = Game.States(lines);
        Assert.Contains("sound obstacle", lines);
        Assert.Contains(states, s => s["gameover"] == "true" && s["flash"].Contains("redflash"));
        Dictionary<string, string> end = states.Last();
        Assert.Equal(("true", "true"), (end["endscreen"], end["newgame"]));
        Assert.StartsWith("menu", end["menu"]);
    }

    [Fact]
    public void HighscoreIsSavedAndPosted()
    {
        string folder = Game.NewFolder();
        string[] lines = Game.Play(1, "wait 10", folder);
        Dictionary<string, string> end = Game.States(lines).Last();
        Assert.Equal((end["score"], "true"), (end["highscore"], end["badge"]));
        Assert.Contains(lines, l => l.StartsWith("GameCircle: score " + end["score"] + " posted"));
        // A second run in the same folder reads the saved highscore back from playerprefs.txt as
        // its first state.
        Assert.Equal(end["score"], Game.States(Game.Play(1, "wait 0.1", folder))[0]["highscore"]);
    }

    [Fact]
    public void AchievementsUnlockAtTheFirstCrashTenThousandAndHundredRuns()
    {
        // The prefs start at plays=99, one run short of a hundred, and the held dive raises the
        // score toward the 10k achievement.
        string[] lines = Game.Play(1, "wait 3; key left; wait 1; hold down; wait 10", Game.NewFolder("plays=99"));
        foreach (string id in new[] { "firstjump", "10k", "100death" })
            Assert.Contains("GameCircle: achievement com.syrolin.stuntman.arch." + id + " unlocked", lines);
    }

    [Fact]
    public void NewGameRewindsAndStartsANewRun()
    {
        // After the click, the score in state 2 has fallen below state 0 as the run rewinds; once
        // Reset fertig is printed, state 3 is a fresh run at speed 2 with no menu.
        string[] lines = Game.Play(7, "wait 10; click newgame; wait 2; wait 6");
        List<Dictionary<string, string>> states = Game.States(lines);
        Assert.Equal("false", states[1]["newgame"]);
        Assert.True(states[2].Number("score") < states[0].Number("score"));
        Assert.Contains("Reset fertig", lines);
        Assert.Equal(("2", "false", "-"), (states[3]["speed"], states[3]["gameover"], states[3]["menu"]));
    }

    [Fact]
    public void BuyMenuAsksTheStoreAndCloses()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(1,
            "wait 10; click support; click buy; wait 1.5; click close; click newgame"));
        Assert.Equal(("buy", "true", "false"), (states[1]["menu"], states[1]["shop"], states[1]["newgame"]));
        Assert.Equal("shopwaiting", states[2]["menu"]);
        // The store answers a second after the buy click, and with FAILED unless AnswerPaid was
        // called, so after the 1.5-second wait the menu shows badreturn.
        Assert.Equal(("badreturn", "true"), (states[3]["menu"], states[3]["close"]));
        Assert.Equal(("true", "false"), (states[4]["newgame"], states[4]["close"]));
        Assert.Equal("false", states[5]["newgame"]);
    }

    [Fact]
    public void ThunderstormFlashesWithThunder()
    {
        string[] lines = Game.Play(1, Game.Repeat("wait 0.1", 100));
        Assert.Contains(lines, l => l.StartsWith("sound createflash"));
        Assert.Contains(Game.States(lines), s => s["flash"].Contains("createflash") && s["flash"].Contains("whiteflash"));
    }

    [Fact]
    public void RunIsRecordedAndTheReplayButtonShows()
    {
        string[] lines = Game.Play(1, "wait 10");
        Dictionary<string, string> end = Game.States(lines).Last();
        Assert.Equal("Everyplay: recording started", lines.First(l => l.StartsWith("Everyplay")));
        Assert.Contains("Everyplay: recording stopped, money=" + end["score"], lines);
        Assert.Equal("true", end["replay"]);
    }

    [Fact]
    public void LeaderboardAndAchievementsScreensShow()
    {
        string[] lines = Game.Play(1, "wait 10; leaderboards; achievements");
        Assert.Contains("GameCircle: leaderboard, best " + Game.States(lines).Last()["score"], lines);
        // An exact line match, so the achievements list holds firstjump alone after this single
        // run.
        Assert.Contains("GameCircle: achievements com.syrolin.stuntman.arch.firstjump", lines);
    }
}

/*
 * Checks the rules the game rests on, mostly by running the example in its own process through
 * Game.Play, often with a prefs file that sets the starting highscore or run count. The last test
 * instead calls Program.Main inside the test process itself, with the console and working
 * directory redirected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.amazon.device.iap.cpt;
using Xunit;

// The rules that the game rests on.
public class RuleTests
{
    [Fact]
    public void OuterLanesBoundTheSteering()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(7,
            "wait 1.5; key left; key left; wait 0.5; key right; key right; key right; wait 0.5"));
        // The second left press at the outer lane leaves x at -0.37, and three right presses go
        // only as far as +0.37.
        Assert.Equal(-0.37, states[3].Number("x"), 2);
        Assert.Equal(0.37, states[7].Number("x"), 2);
    }

    [Fact]
    public void HighscoreIsSavedOnlyWhenBeatenButEveryScoreIsPosted()
    {
        string[] lines = Game.Play(1, "wait 10", Game.NewFolder("highscore=999999"));
        Dictionary<string, string> end = Game.States(lines).Last();
        Assert.Equal(("999999", "false"), (end["highscore"], end["badge"]));
        Assert.Contains(lines, l => l.StartsWith("GameCircle: score " + end["score"] + " posted"));
    }

    [Fact]
    public void BuyMenuOpensOnceAfterTheFifthRun()
    {
        // Starting from plays=3, the first run ends at the menu and the second at the buy menu.
        // The run after buying ends at the menu again.
        List<Dictionary<string, string>> states = Game.States(Game.Play(7,
            "wait 10; click newgame; wait 20; click buy; wait 1.5; click close; click newgame; wait 20", Game.NewFolder("plays=3")));
        Assert.StartsWith("menu", states[0]["menu"]);
        Assert.Equal("buy", states[2]["menu"]);
        Assert.StartsWith("menu", states.Last()["menu"]);
    }

    [Fact]
    public void SegmentWhereTheStuntmanDiedIsKeptAfterANewGame()
    {
        // Falling again through the same lane, he dies at the same obstacle, as deep down.
        string[] posted = Game.Play(7, "wait 10; click newgame; wait 20").Where(l => l.StartsWith("GameCircle: score")).ToArray();
        Assert.Equal(2, posted.Length);
        Assert.Equal(posted[0], posted[1]);
    }

    [Fact]
    public void BonusSpritesFollowTheMultiplierThresholds()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(1, "wait 3; key left; wait 1; hold down; " + Game.Repeat("wait 0.05", 12)));
        float[] thresholds = { 1, 100, 1000, 2000, 3000, 4000 };
        foreach (Dictionary<string, string> state in states.Where(s => !thresholds.Contains(s.Number("bonus"))))
        {
            // The sprite index is the last threshold strictly below the bonus, capped at 4: a
            // bonus of 1500 gives 2, one above 4000 gives 4, and 0.5 gives -. Values exactly on a
            // threshold are skipped.
            int sprite = Array.FindLastIndex(thresholds, t => state.Number("bonus") > t);
            Assert.Equal(sprite < 0 ? "-" : Math.Min(sprite, 4).ToString(), state["bonussprite"]);
        }
        Assert.Equal(new[] { "-", "0", "1", "2", "3", "4" }, states.Select(s => s["bonussprite"]).Distinct().OrderBy(s => s));
    }

    [Fact]
    public void InstructionsSlowTheGameAndKeepTheWindowStillUntilTheyEnd()
    {
        List<Dictionary<string, string>> states = Game.States(Game.Play(7,
            Game.Repeat("wait 0.1", 15) + "wait 1; wait 8; click newgame; " + Game.Repeat("wait 0.1", 80)));
        // Fifteen waits of 0.1 s leave t under 0.8 while the instructions run, yet the next
        // one-second wait moves t by about 1.
        Assert.All(states.Take(15), s => Assert.True(s.Number("t") < 0.8));
        Assert.Equal(1, states[15].Number("t") - states[14].Number("t"), 1);
        Assert.DoesNotContain(states.Take(17), s => s["flash"].Split(',').Contains("whiteflash"));
        Assert.Contains(states.Skip(17), s => s["flash"].Split(',').Contains("whiteflash"));
    }

    [Fact]
    public void StoreThatAnswersPaidGivesGoodFeedback()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Directory.SetCurrentDirectory(Game.NewFolder());
        // AnswerPaid sets a field on the static Store.Instance, so purchases in this test process
        // answer SUCCESSFUL from here on; the 1.5-second wait covers the store's one-second delay.
        Store.Instance.AnswerPaid();
        Console.SetIn(new StringReader("wait 10\nclick support\nclick buy\nwait 1.5\n"));
        Console.SetOut(output);
        try
        {
            Program.Main(new[] { "1" });
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("goodreturn", Game.States(output.ToString().Split('\n')).Last()["menu"]);
    }
}

using Xunit;

namespace Tests;

/// <summary>
/// Attacks on the training bot (Player2 at Tile 11) through the host: the deck holds the cards needed, the first
/// Disk Drive picks them (the slots close up after each pick) and the next turn starts about 1 s in.
/// </summary>
static class Attacks
{
    public static string Play(string deckType, int[] cards, int[] slots, params string[] commands) {
        using var host = HostRun.WithProfile(("deckList", Enumerable.Range(0, 40).Select(i => cards[i % cards.Length]).ToList()), ("deckType", deckType));
        var start = new List<string> { "click ButtonTraining", "click TrainingButton", "wait 2", "wait 14.5", "key Space", "wait 0.5" };
        start.AddRange(slots.Select(s => "click Card Slot " + s));
        start.AddRange(new[] { "click Run", "wait 2" });
        return host.Run(start.Concat(commands).ToArray());
    }

    /// <summary>What each "show NAME" printed, in order.</summary>
    public static string[] Shown(string output, string name) {
        return output.Split("\n> ").Where(c => c.StartsWith("show " + name + "\n")).ToArray();
    }
}

/// <summary>Taking hits (B8) and the rules under it: status timings, knockback, hit box decay and oneHit.</summary>
public class HitTests
{
    [Fact]
    public void HitsLowerHealthFlashTheNumberFillTheMeterAndShakeTheCamera() {
        // Aggro: Fade Slash 4, Fade Slash 4, Flame Dash 2 fuel.
        string output = Attacks.Play("Aggro", new[] { 3, 9 }, new[] { 1, 2, 1 },
            "press Confirm", "wait 0.15", "show P2Text1", "show Main Camera", "wait 0.3", "show P2Text1", "show Main Camera", "show Player2",
            "wait 1", "press Confirm", "wait 1", "press Confirm", "wait 0.5", "show Player2", "wait 9.3", "show Player2",
            "wait 0.7", "show Player2", "show P2Status");
        string[] text = Attacks.Shown(output, "P2Text1"), camera = Attacks.Shown(output, "Main Camera"), p2 = Attacks.Shown(output, "Player2");
        Assert.EndsWith("Text: \"880\" color=RGBA(1, 0.184, 0.184, 1)", text[0].Trim());
        Assert.DoesNotContain("at (-0.1, 0, -10)", camera[0]);
        Assert.EndsWith("Text: \"880\"", text[1].Trim());
        Assert.Contains("at (-0.1, 0, -10)", camera[1]);
        Assert.Contains("pHP=880 EXDamage=120 playerStatus=\"Normal\"", p2[0]);
        // Flame Dash: 30 and Burn, 5 HP a second for 10 s; the meter stops at 300 and shows EX once the Burn is over.
        Assert.Contains("pHP=725 EXDamage=275 playerStatus=\"Burn\"", p2[1]);
        Assert.Contains("pHP=680 EXDamage=300 playerStatus=\"Burn\"", p2[2]);
        Assert.Contains("pHP=680 EXDamage=300 playerStatus=\"EX\"", p2[3]);
        Assert.Contains("state=statusEX", output.Substring(output.LastIndexOf("> show P2Status")));
    }

    [Fact]
    public void StunHoldsForTwoSecondsAndIcedForFourUnpaused() {
        // Control: Shock Cannon 5, Frost Pike 4 fuel (the pike reaches Tile 11 from Tile 9).
        string output = Attacks.Play("Control", new[] { 1, 2 }, new[] { 1, 1 },
            "press Confirm", "wait 2.3", "show Player2", "wait 0.4", "show Player2", "key RightArrow", "wait 9.3",
            "press Confirm", "wait 0.2", "show Player2", "wait 2.1", "key Space", "wait 1", "show Player2", "show Turn Bar",
            "click Run", "wait 2.5", "show Player2", "wait 0.6", "show Player2");
        string[] p2 = Attacks.Shown(output, "Player2");
        // The hit's moveReset comes 0.4 s in; the Stun still holds the player.
        Assert.Contains("playerStatus=\"Stun\" playerName=\"\" nextCard=0 moveEnabled=False canAttack=False", p2[0]);
        Assert.Contains("playerStatus=\"Normal\" playerName=\"\" nextCard=0 moveEnabled=True canAttack=True", p2[1]);
        // Iced 2.2 s before the Disk Drive pauses the game, 1.8 s after it closes.
        Assert.Contains("pHP=830 EXDamage=170 playerStatus=\"Iced\"", p2[2]);
        Assert.Contains("playerStatus=\"Iced\"", p2[3]);
        Assert.Contains("gamePaused=True", Attacks.Shown(output, "Turn Bar")[0]);
        Assert.Contains("playerStatus=\"Iced\"", p2[4]);
        Assert.Contains("playerStatus=\"Normal\"", p2[5]);
    }

    [Fact]
    public void PullsStopAtTheOwnersLineAndPushesAtTheBoardEdge() {
        // From Tile 9: Magnet Pull (-2), then Frost Wave (5) twice.
        string output = Attacks.Play("Midrange", new[] { 15, 12 }, new[] { 1, 1, 3 },
            "key RightArrow", "wait 0.3", "press Confirm", "wait 0.5", "show Player2",
            "wait 1", "press Confirm", "wait 0.5", "show Player2", "wait 1", "press Confirm", "wait 0.5", "show Player2");
        string[] p2 = Attacks.Shown(output, "Player2");
        Assert.Contains("Player2 (active) at (29, -21, 0)", p2[0]);
        Assert.Contains("playerPosition=\"Tile 10\" panelNum=10 pHP=970", p2[0]);
        Assert.Contains("Player2 (active) at (135, -21, 0)", p2[1]);
        Assert.Contains("playerPosition=\"Tile 12\" panelNum=12 pHP=920", p2[1]);
        Assert.Contains("playerPosition=\"Tile 12\" panelNum=12 pHP=870", p2[2]);
    }

    [Fact]
    public void BoxesDecayInUnpausedSecondsAndAOneHitBoxGoesOnItsHit() {
        // Shock Cannon: a oneHit box that would cross the board in 0.7 s; Backstab: a box at the back column for 9 s.
        string output = Attacks.Play("Midrange", new[] { 1, 7 }, new[] { 1, 1 },
            "press Confirm", "wait 0.3", "show HitBox(Clone)", "wait 0.3", "show HitBox(Clone)", "show P2Text1",
            "wait 6.7", "press Confirm", "wait 7", "key Space", "wait 1", "show HitBox(Clone)",
            "click Run", "wait 2.7", "show HitBox(Clone)", "wait 0.8", "show HitBox(Clone)");
        string[] box = Attacks.Shown(output, "HitBox(Clone)");
        Assert.Contains("oneHit=True", box[0]);
        Assert.Contains("no object named HitBox(Clone)", box[1]);
        Assert.Contains("Text: \"930\"", Attacks.Shown(output, "P2Text1")[0]);
        // 6.9 s of the 9 go before the Disk Drive pauses the game.
        Assert.Contains("HitBox(Clone) (active) at (140, -20, 0)", box[2]);
        Assert.Contains("HitBox(Clone) (active) at (140, -20, 0)", box[3]);
        Assert.Contains("no object named HitBox(Clone)", box[4]);
    }
}

/// <summary>Focus (B10), tile ownership (B11) and cracked tiles (B12) against the training bot.</summary>
public class BoardAttackTests
{
    [Fact]
    public void FocusSlowsTheOpponentsClockForFourUnpausedSeconds() {
        string output = Attacks.Play("Midrange", new[] { 5 }, new[] { 1 },
            "wait 12", "press Confirm", "wait 0.3", "show Timekeeper", "show PFocus", "wait 2", "key Space", "wait 1", "show Timekeeper",
            "click Run", "wait 2.4", "show Timekeeper", "wait 0.6", "show Timekeeper");
        string[] clocks = Attacks.Shown(output, "Timekeeper");
        Assert.Contains("Player1=1 Player2=0.25", clocks[0]);
        Assert.Contains("state=PFocus", Attacks.Shown(output, "PFocus")[0]);
        // 2.2 s before the Disk Drive pauses the game, 1.8 s after it closes.
        Assert.Contains("Player1=1 Player2=0.25", clocks[1]);
        Assert.Contains("Player1=1 Player2=0.25", clocks[2]);
        Assert.Contains("Player1=1 Player2=1", clocks[3]);
    }

    [Fact]
    public void SunderAndAdvanceTakeTilesThatGoBackAfter25Seconds() {
        string output = Attacks.Play("Midrange", new[] { 16, 4 }, new[] { 1, 1 },
            "press Confirm", "wait 1", "show Tile 10", "show Tile 4", "press Confirm", "wait 0.5", "show Tile 4", "show Tile 16",
            "key RightArrow", "wait 0.3", "key RightArrow", "wait 0.3", "show Player1", "key LeftArrow", "wait 0.3",
            "wait 23", "show Tile 4", "show Tile 10", "wait 1.2", "show Tile 4", "show Tile 10", "show Tile 16");
        string[] t4 = Attacks.Shown(output, "Tile 4"), t10 = Attacks.Shown(output, "Tile 10");
        // Sunder takes the tile past your run in your row; Advance the rest of the column.
        Assert.Contains("playerTile=1", t10[0]);
        Assert.Contains("playerTile=2", t4[0]);
        Assert.Contains("playerTile=1", t4[1]);
        Assert.Contains("playerTile=1", Attacks.Shown(output, "Tile 16")[0]);
        Assert.Contains("playerPosition=\"Tile 10\"", Attacks.Shown(output, "Player1")[0]);
        Assert.Contains("playerTile=1", t4[2]);
        Assert.Contains("playerTile=1", t10[1]);
        Assert.Contains("playerTile=2", t4[3]);
        Assert.Contains("playerTile=2", t10[2]);
        Assert.Contains("playerTile=2", Attacks.Shown(output, "Tile 16")[1]);
    }

    [Fact]
    public void CrackedTilesBreakWhenLeftAndRecoverAfter15Seconds() {
        // Xplosion from Tile 8 cracks Tile 9, then Tile 4.
        string output = Attacks.Play("Midrange", new[] { 34 }, new[] { 1 },
            "press Confirm", "wait 0.5", "show Tile 9", "show Tile 4", "wait 1.5", "key RightArrow", "wait 0.3", "key LeftArrow", "wait 0.3",
            "show Tile 9", "wait 12.2", "show Tile 4", "wait 0.8", "show Tile 4", "show Tile 9", "wait 2.5", "show Tile 9");
        string[] t9 = Attacks.Shown(output, "Tile 9"), t4 = Attacks.Shown(output, "Tile 4");
        Assert.Contains("currentStatus=4 moveable=True", t9[0]);
        Assert.Contains("currentStatus=4 moveable=True", t4[0]);
        Assert.Contains("[audio] play TileBreak", output);
        Assert.Contains("state=p1Broken", t9[1]);
        Assert.Contains("currentStatus=2 moveable=False", t9[1]);
        Assert.Contains("currentStatus=4", t4[1]);
        Assert.Contains("currentStatus=1 moveable=True", t4[2]);
        // Broken 13.3 s ago, 2.3 s after its crack: the 15 s count from the break.
        Assert.Contains("currentStatus=2 moveable=False", t9[2]);
        Assert.Contains("currentStatus=1 moveable=True", t9[3]);
    }
}

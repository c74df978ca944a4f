/*
 * Checks the battle scene by running the host through HostRun and matching its printed log; Run
 * puts the Training commands first, so each test starts inside a training match 1.5 s after
 * choosing it. BoardRules runs no host: it builds 18 tiles, two players and a turn bar in this
 * process, then calls MoveCheck, MoveAnimate and StringCompressor directly, changing fields
 * between calls.
 */
using UnityEngine;
using Xunit;

namespace Tests;

/// <summary>The battle scene through the host: a training match, the players, moving and tiles (T15, B1, B2, B12).</summary>
public class BattleTests
{
    static readonly string[] Training = { "click ButtonTraining", "click TrainingButton", "wait 1.5" };

    static string Run(HostRun host, params string[] commands) { return host.Run(Training.Concat(commands).ToArray()); }

    [Fact]
    public void TrainingLoadsBattleWithYourPlayerAndABot() {
        using var host = new HostRun();
        string output = Run(host, "show Player1", "show Player2", "show Network");
        Assert.Contains("play Workspace (music)", output);
        Assert.Contains("Player1 (active) at (-78, -22, 0)", output);
        Assert.Contains("Player2 (active) at (78, -22, 0)", output);
        // Yours takes the profile's taunt; the bot takes no input.
        Assert.Matches("Player: playerID=1 .* taunt=\"taunt1\"", output);
        Assert.Matches("Player: playerID=2 .* taunt=\"\"", output);
        Assert.Contains("player1=True player2=True localGame=True botMatch=True", output);
        Assert.DoesNotContain("[exception]", output);
    }

    [Fact]
    public void AScriptsExceptionIsLoggedAndTheFrameGoesOn() {
        using var host = new HostRun();
        // Draw finds the card details 1 s after the scene loads: selecting Collect before then throws in Draw.
        string output = host.Run("click TutorialSkipButton", "click ButtonTraining", "click TrainingButton", "select Collect", "show Turn Bar");
        // The exception line comes straight after the echoed command, and turnNumberInt=0 is
        // printed after it, so the host went on running the later commands.
        Assert.Contains("> select Collect\n[exception] NullReferenceException", output);
        Assert.Contains("turnNumberInt=0", output);
    }

    [Fact]
    public void PlayersGetIdsNamesHealthAndTiles() {
        using var host = new HostRun();
        // A run with no commands first creates playerInfo.dat, which EditProfile must find before
        // it can rewrite the name.
        host.Run();
        host.EditProfile(("playerName", "Ada"));
        string output = Run(host, "show", "show Battle Grid");
        Assert.Contains("P1Text1: 1000", output);
        Assert.Contains("P2Text1: 1000", output);
        Assert.Contains("Player1Name: Ada", output);
        Assert.Contains("Player2Name: Operator", output);
        // Battle Grid prints each position as a tile number: Player1 starts on Tile 8 and the bot
        // on Tile 11.
        Assert.Contains("StateManager: p1Output=8 p2Output=11", output);
    }

    [Fact]
    public void ArrowKeysAndTouchPadMoveThePlayerOverItsOwnTiles() {
        using var host = new HostRun();
        // Trace: UpArrow takes Tile 8 to Tile 2 and TouchRight takes it to Tile 3. RightArrow is
        // then refused because Tile 4 is in player 2's columns, and UpArrow is refused on the top
        // row, so the player stays on Tile 3.
        string output = Run(host, "key UpArrow", "wait 0.3", "show Player1", "click TouchRight", "wait 0.3", "show Player1",
            "key RightArrow", "wait 0.3", "show Player1", "key UpArrow", "wait 0.3", "show Player1", "show Battle Grid");
        Assert.Contains("playerPosition=\"Tile 2\"", output);
        Assert.Contains("playerPosition=\"Tile 3\"", output);
        Assert.DoesNotContain("playerPosition=\"Tile 4\"", output);
        Assert.Contains("StateManager: p1Output=3 p2Output=11", output);
    }

    [Fact]
    public void KeyGBreaksTile10ForFiveSeconds() {
        using var host = new HostRun();
        string output = Run(host, "key G", "show Tile 10", "wait 5", "show Tile 10");
        Assert.Contains("state=p2Broken", output);
        Assert.Contains("currentStatus=2 moveable=False", output);
        Assert.Contains("currentStatus=1 moveable=True", output);
    }
}

/// <summary>The board rules under moving and tile tracking, on a bare 3x6 board.</summary>
public class BoardRules
{
    [Fact]
    public void MoveCheckStaysOnOwnStandableTilesOfTheBoard() {
        // Tiles 1-18 form three rows of six, and index 0 is unused. (n - 1) % 6 < 3 gives columns
        // 0-2 to player 1: Tile 9 gives 8 % 6 = 2 and is player 1's, while Tile 10 gives 3 and is
        // player 2's.
        TurnBar bar = new GameObject("Turn Bar").AddComponent<TurnBar>();
        var tiles = new Tile[19];
        for (int n = 1; n <= 18; n++) {
            tiles[n] = new GameObject("Tile " + n).AddComponent<Tile>();
            tiles[n].tileID = n;
            tiles[n].playerTile = (n - 1) % 6 < 3 ? 1 : 2;
        }
        Player p1 = new GameObject("Player1").AddComponent<Player>();
        Player p2 = new GameObject("Player2").AddComponent<Player>();
        p1.playerID = 1;
        p2.playerID = 2;
        StandIn.Engine.Step();
        bar.gamePaused = false;
        p1.moveEnabled = p2.moveEnabled = true;
        p2.playerPosition = "Tile 11";
        bool Can(Player p, int at, string dir) { p.playerPosition = "Tile " + at; return p.MoveCheck(dir); }

        Assert.True(Can(p1, 8, "up") && Can(p1, 8, "down") && Can(p1, 8, "fwd") && Can(p1, 8, "back"));
        // Each of these would leave the board or enter player 2's half: Tile 1 up, Tile 13 down,
        // Tile 7 back past column 0, and Tile 9 forward onto Tile 10.
        Assert.False(Can(p1, 1, "up") || Can(p1, 13, "down") || Can(p1, 7, "back") || Can(p1, 9, "fwd"));
        Assert.True(Can(p2, 11, "fwd") && Can(p2, 11, "back"));
        Assert.False(Can(p2, 10, "fwd") || Can(p2, 12, "back"));

        tiles[2].moveable = false;
        Assert.False(Can(p1, 8, "up"));
        p2.playerPosition = "Tile 9";
        Assert.False(Can(p1, 8, "fwd"));
        p2.playerPosition = "Tile 11";
        Assert.True(Can(p1, 8, "fwd"));
        // Each lambda sets one blocking condition, and the tuple assignment after it resets every
        // field, so the next condition is tested on its own.
        foreach (System.Action refuse in new System.Action[] {
            () => p1.moveMash = true, () => p1.playerStatus = "Stun", () => p1.isDead = true,
            () => p1.moveEnabled = false, () => bar.gamePaused = true }) {
            refuse();
            Assert.False(Can(p1, 8, "down"));
            (p1.moveMash, p1.playerStatus, p1.isDead, p1.moveEnabled, bar.gamePaused) = (false, "Normal", false, true, false);
            Assert.True(Can(p1, 8, "down"));
        }

        // MoveAnimate applies the stored direction: down from Tile 8 adds one row of six, giving
        // Tile 14 in both playerPosition and panelNum.
        p1.moveDirection = "down";
        p1.MoveAnimate("null");
        Assert.Equal(("Tile 14", 14), (p1.playerPosition, p1.panelNum));
    }

    [Fact]
    public void StringCompressorNumbersOnlyExactTileNames() {
        // Only the exact names Tile 1 to Tile 18 map to their number; Tile 19, the wrong case, a
        // trailing space and null all give 0.
        StateManager state = new GameObject("Battle Grid").AddComponent<StateManager>();
        Assert.Equal(new[] { 1, 12, 18, 0, 0, 0, 0 },
            new[] { "Tile 1", "Tile 12", "Tile 18", "Tile 19", "tile 1", "Tile 1 ", null }.Select(state.StringCompressor));
    }
}

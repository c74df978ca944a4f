using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace Tests;

/// <summary>Attacks in a training match: the auto attack, using a card, taunting and EX cards (B4, B5, B7, B9).</summary>
public class AttackTests
{
    static readonly string[] Training = { "click ButtonTraining", "click TrainingButton", "wait 2" };
    // Turn 1's bar is full: open the Disk Drive, take the cards of slots 1 and 2 that the fuel pays for, run to turn 2.
    static readonly string[] Drive = { "key Space", "click Card Slot 1", "click Card Slot 2", "click Run", "wait 2.5" };

    /// <summary>A training match with a deck of 40 copies of one card.</summary>
    static string Play(int card, params string[] commands) {
        using var host = HostRun.WithProfile(("deckList", Enumerable.Repeat(card, 40).ToList()));
        return host.Run(Training.Concat(commands).ToArray());
    }

    static void InOrder(string output, params string[] parts) {
        Assert.Matches(new Regex(string.Join(".*", parts.Select(Regex.Escape)), RegexOptions.Singleline), output);
    }

    [Fact]
    public void AutoAttackRefillsFiresOnBackAndAutoCardsChangeItsTypeAndLevel() {
        string output = Play(-4, new[] { "press Back", "wait 0.5", "show Player2", "wait 0.1", "show P1 Auto Charge", "press Back", "wait 1", "show Player2",
            "wait 13" }.Concat(Drive).Concat(new[] { "press Confirm", "wait 0.6", "press Confirm", "wait 0.6", "show P1AttackText",
            "show P1 Auto Buffs", "wait 1", "press Back", "wait 1.5", "show Player2" }).ToArray());
        // Not full yet: nothing; full: a level 1 Auto Cannon; two Auto: Fireball cards: a level 3 fireball.
        InOrder(output, "pHP=1000", "play AutoReady", "EnergyBar: value=100", "play BusterB", "pHP=990",
            "Text: \"Auto: Fireball\"", "EnergyBar: value=3", "play Fireball", "pHP=960");
    }

    [Fact]
    public void ConfirmUsesTheFirstHandCardOnTheOpponent() {
        string output = Play(45, new[] { "wait 14.5" }.Concat(Drive).Concat(new[] { "show Disk Drive", "press Confirm", "wait 1",
            "show P1AttackText", "show Player2", "show Tile 9", "show Disk Drive" }).ToArray());
        // Excavate breaks the tile in front and throws it along the row for 80; the card leaves the hand.
        InOrder(output, "hand=[45]", "play Throw", "Text: \"Excavate\"", "pHP=920", "tileID=9 playerTile=1 ", "currentStatus=2 moveable=False", "hand=[]");
        Assert.DoesNotContain("[exception]", output);
    }

    [Fact]
    public void TauntPlaysTheChosenTaunt() {
        using var host = new HostRun();
        string output = host.Run(new[] { "click TutorialSkipButton", "click OptionsButton", "click TauntLeft", "click OptionsButton" }
            .Concat(Training).Concat(new[] { "press Taunt", "wait 0.1", "show Player1" }).ToArray());
        InOrder(output, "press Taunt", "play Raging", "Animator: state=taunt3");
    }

    [Fact]
    public void AnExCardWithoutMeterIsSpentWithNoEx() {
        string output = Play(30, new[] { "wait 14.5" }.Concat(Drive).Concat(new[] { "press Confirm", "wait 0.5",
            "show PlayerFX", "show BuffFX", "show Player1", "show Disk Drive" }).ToArray());
        InOrder(output, "press Confirm", "play No EX", "PlayerFX (active) at (-78, -22, 0)\n  Animator: state=noEX",
            "BuffFX (active) at (-78, -22, 0)\n  Animator: state= ", "technician=False", "hand=[]");
        Assert.DoesNotContain("play EX\n", output);
    }
}

/// <summary>The rules under attacks, on a bare player: damage with Technician, EX meter use, the auto level cap.</summary>
[Collection("in-process host")]
public class AttackRules
{
    /// <summary>A server that adds no player object.</summary>
    class Server : NetworkManager { public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId) { } }

    [Fact]
    public void TechnicianExAndAutoBuffCap() {
        Data profile = Data.data;
        Server net = new GameObject("Server").AddComponent<Server>();
        // This process is the server, as in a training match.
        net.StartHost();
        GameObject[] scene = { new GameObject("VS"), new GameObject("Turn Bar"), new GameObject("Profile"), new GameObject("Fighter") };
        try {
            scene[2].SetActive(false);
            Data.data = scene[2].AddComponent<Data>();
            Player player = scene[3].AddComponent<Player>();
            AttackList attacks = scene[3].AddComponent<AttackList>();
            int[] Damage() { return new[] { attacks.DamageCalc(50, 1), attacks.DamageCalc(51, 1), attacks.DamageCalc(20, 2), attacks.DamageCalc(0, 0) }; }

            // Technician adds 30 to hits of 50 and under before the multiplier; lobbed shells (0, 0) stay harmless.
            Assert.Equal(new[] { 50, 51, 40, 0 }, Damage());
            player.technician = true;
            Assert.Equal(new[] { 80, 51, 100, 0 }, Damage());

            // EX needs 300 meter and spends it all.
            player.NetworkEXDamage = 300;
            player.CmdEXMeter(0);
            Assert.Equal("EX", player.playerStatus);
            Assert.True(attacks.EX());
            Assert.Equal((0, "Normal"), (player.EXDamage, player.playerStatus));

            // Auto cards raise the level up to 5 and empty the auto meter.
            attacks.NetworkautoBuff = 4;
            attacks.NetworkautoTime = 1.5f;
            attacks.CmdAutoBuff();
            Assert.Equal((5, 0f), (attacks.autoBuff, attacks.autoTime));
            attacks.CmdAutoBuff();
            Assert.Equal(5, attacks.autoBuff);
        } finally {
            net.StopHost();
            Data.data = profile;
            foreach (GameObject go in scene.Append(net.gameObject)) go.SetActive(false);
        }
    }
}

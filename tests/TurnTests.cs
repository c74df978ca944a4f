using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests;

/// <summary>Plays a Training match with a 40-card deck up to the first Disk Drive opening.</summary>
static class Turn
{
    public static readonly List<int> FullDeck = Enumerable.Range(1, 10).SelectMany(card => Enumerable.Repeat(card, 4)).ToList();
    static readonly string[] Drive = { "click ButtonTraining", "click TrainingButton", "wait 2", "key Space" };

    static HostRun WithFullDeck() { return HostRun.WithProfile(("deckList", FullDeck)); }

    public static string Play(params string[] commands) {
        using HostRun host = WithFullDeck();
        return host.Run(Drive.Concat(commands).ToArray());
    }

    /// <summary>The same in this process; a "#" line (which the host skips) runs `atComment` first.</summary>
    public static string PlayHere(Action atComment, params string[] commands) {
        using HostRun host = WithFullDeck();
        return host.RunHere(Drive.Concat(commands), atComment);
    }

    /// <summary>Every shown value of a field, in order.</summary>
    public static string[] Values(string output, string name) {
        return Regex.Matches(output, "\\b" + name + "=([^ \\n]+)").Select(m => m.Groups[1].Value).ToArray();
    }
}

/// <summary>The turn cycle and the hand through the host (B3, B6).</summary>
public class TurnTests
{
    [Fact]
    public void DriveDrawsWhilePausedAndRunStartsTheNextTurn() {
        string output = Turn.Play("show Turn Bar", "show Disk Drive", "show CMD Prompt", "click Card Slot 1", "click Run",
            "show Turn Bar", "wait 1.5", "click Card Slot 1", "click Collect", "key Space", "show Turn Bar", "show Disk Drive", "show Turn Number", "show Ready",
            "show CMD Prompt", "wait 15", "show Turn Bar");
        Assert.Equal(new[] { "True", "True", "False", "False" }, Turn.Values(output, "gamePaused"));
        Assert.Equal(new[] { "10", "7", "7", "7" }, Turn.Values(output, "fuel"));
        Assert.Equal(new[] { "[9,3,10,6,2]", "[3,10,6,2]" }, Turn.Values(output, "drawHand"));
        Assert.Equal(new[] { "[]", "[9]" }, Turn.Values(output, "hand"));
        // Run readies you; the bot is always ready, so Ready plays and starts turn 2.
        Assert.Equal(new[] { "False", "True", "False", "False" }, Turn.Values(output, "p1ready"));
        Assert.Equal(new[] { "1", "1", "2", "2" }, Turn.Values(output, "turnNumberInt"));
        Assert.Contains("Text: \"2\"", output);
        Assert.Contains("Animator: state=Ready triggers=[Ready,Ready]", output);
        Assert.Contains("CMD Prompt (active)", output);
        Assert.Contains("CMD Prompt (inactive)", output);
        // A closed Drive's buttons sit in the hidden CMD Prompt.
        Assert.Contains("no active object named Card Slot 1", output);
        Assert.Contains("no active object named Collect", output);
        // The drive opens again only once the bar is full.
        Assert.Equal(new[] { "False", "False", "False", "True" }, Turn.Values(output, "driveEnabled"));
        Assert.Equal("1", Turn.Values(output, "timeConverted").Last());
    }

    [Fact]
    public void CycleShowsTheNextCard() {
        string output = Turn.Play("click Card Slot 1", "click Card Slot 1", "click Run", "wait 1.5", "show HandDamageNumber",
            "show Card Art", "press Cycle", "wait 0.1", "show Disk Drive", "show HandDamageNumber", "show Card Art", "show Player1",
            "show Hand Slot 1", "select Hand Slot 2", "show CardName");
        Assert.Equal("[3,9]", Turn.Values(output, "hand").Single());
        // The first card's damage is read each frame with no Card left behind; the last card's details show.
        Assert.Single(Regex.Matches(output, "  Card: "));
        Assert.EndsWith("Text: \"Flame Dash\"", output.Trim());
        Assert.Matches("Text: \"30\"[\\s\\S]*sprite=Flame Dash[\\s\\S]*Text: \"120\"[\\s\\S]*sprite=Fade Slash", output);
        Assert.Equal("3", Turn.Values(output, "nextCard").Single());
    }
}

/// <summary>The rules of the Disk Drive: fuel, the hand, Collect, Manage, Discard and the fuel cap.</summary>
[Collection("in-process host")]
public class TurnRules
{
    [Fact]
    public void CardsAndActionsNeedTheirFuelAndAGivenBackCardRefundsIt() {
        // The Energy Efficiency EX card's mod, switched on at the "#" line.
        string output = Turn.PlayHere(() => GameObject.Find("Player1").GetComponent<Player>().energyEfficiency = true,
            "click Card Slot 2", "click Card Slot 2", "show Turn Bar", "click Card Slot 1", "click Collect", "click Manage",
            "show Turn Bar", "click Hand Slot 1", "show Turn Bar", "# energy efficiency", "click Card Slot 1", "show Turn Bar",
            "click Hand Slot 2", "show Turn Bar", "show Disk Drive");
        Assert.Equal(new[] { "1", "1", "7", "5", "7" }, Turn.Values(output, "fuel"));
        Assert.Equal(new[] { "0", "0", "0", "0", "0" }, Turn.Values(output, "collectCard"));
        Assert.DoesNotContain("manageBool=True", output);
        Assert.Equal("[10]", Turn.Values(output, "hand").Single());
    }

    [Fact]
    public void CollectAddsASlotNextDriveAndTheHandHoldsFive() {
        string output = Turn.Play("click Collect", "click Card Slot 1", "click Card Slot 2", "click Run", "wait 16.5", "key Space",
            "show Turn Bar", "show Disk Drive", "click Card Slot 2", "click Card Slot 3", "click Card Slot 3", "click Card Slot 3",
            "show Turn Bar", "show Disk Drive");
        Assert.Equal(new[] { "11", "2" }, Turn.Values(output, "fuel"));
        Assert.Equal(new[] { "[3,6,2,8,5,7]", "[3,2,7]" }, Turn.Values(output, "drawHand"));
        Assert.Equal(new[] { "[9,10]", "[9,10,6,8,5]" }, Turn.Values(output, "hand"));
    }

    [Fact]
    public void ManageSwapsADrawnCardWithTheDeckAndDiscardGainsFuelOncePerDrive() {
        string output = Turn.Play("click Manage", "click Discard", "show Turn Bar", "click Manage", "show Turn Bar",
            "click Card Slot 1", "show Turn Bar", "show Disk Drive", "show Manage", "click Discard", "click Card Slot 5",
            "show Turn Bar", "show Disk Drive", "show Discard");
        Assert.Equal(new[] { "False", "True", "False", "False" }, Turn.Values(output, "manageBool"));
        Assert.Equal(new[] { "True", "False", "False", "False" }, Turn.Values(output, "discardBool"));
        Assert.Equal(new[] { "10", "10", "8", "9" }, Turn.Values(output, "fuel"));
        // Slot 1's card went into the deck and a deck card took its place: the 40 cards are still there.
        string[] deck = Turn.Values(output, "deck"), drawn = Turn.Values(output, "drawHand");
        Assert.Equal(new[] { "[6,3,10,6,2]", "[6,3,10,6]" }, drawn);
        int[] Cards(string list) => list.Trim('[', ']').Split(',').Select(int.Parse).ToArray();
        Assert.Equal(Turn.FullDeck, Cards(deck[0]).Concat(Cards(drawn[0])).Order());
        Assert.Equal(2, Regex.Matches(output, "interactable=False").Count);
    }

    [Fact]
    public void FuelIsCappedAt30() {
        string output = Turn.Play("click Run", "wait 16.5", "key Space", "click Discard", "click Card Slot 1", "show Turn Bar",
            "click Run", "wait 16.5", "key Space", "show Turn Bar", "click Discard", "click Card Slot 1", "show Turn Bar");
        Assert.Equal(new[] { "21", "30", "30" }, Turn.Values(output, "fuel"));
    }
}

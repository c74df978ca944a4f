/*
 * Plays the tutorial, Training battles, the in-battle options menu and the touch pad through
 * HostRun. Message shows the Battle Menu, which prints messageNumber, so each use records the
 * tutorial's progress in order. Training starts a Training battle and waits two seconds for it.
 * Touch mode, saved as Pad by default, decides whether the pad shows and which instructions the
 * tutorial gives.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The tutorial battle, the in-battle options menu and the touch pad (B15, B16).</summary>
public class TutorialTests
{
    static readonly string[] Training = { "click ButtonTraining", "click TrainingButton", "wait 2" };
    const string Message = "show Battle Menu";

    [Fact]
    public void TutorialRunsMessages1To18OnTheirInputsAndReturnsToTheTitle() {
        using var host = new HostRun();
        // OK starts the tutorial instead of skipping it. Each message is then advanced by its own
        // input: Battle Button, the four arrows, Back, a full meter and Space, a card with Run,
        // and Confirm. The last Battle Button returns to the title.
        string output = host.Run(
            "click TutorialOKButton", "wait 2", Message,
            "click Battle Button", Message,
            "key UpArrow", "wait 0.3", "key LeftArrow", "wait 0.3", "key DownArrow", "wait 0.3", "key RightArrow", "wait 0.3", Message,
            "click Battle Button", Message,
            "press Back", "wait 0.3", Message,
            "wait 14", "key Space", Message,
            // Lightning Crash as the test fire: the meter is full again for the EX step
            "click Card Slot 5", "click Run", "wait 2", Message,
            "press Confirm", "wait 1", Message,
            "click Battle Button", Message,
            "wait 15", "key Space", Message,
            "click Card Slot 5", "click Run", "wait 2", "press Confirm", "wait 1.5", Message,
            "click Battle Button", Message, "click Battle Button", Message, "click Battle Button", Message,
            "click Battle Button", Message, "click Battle Button", Message, "click Battle Button", Message,
            "click Battle Button", Message, "show Battle Text",
            "click Battle Button", "wait 1", Message, "show NetworkStateText");
        // Message is used 19 times. The 19th comes after the return to the title, where no Battle
        // Menu exists, so exactly 18 numbers print. An extra or missing advance would break the
        // 1..18 sequence.
        Assert.Equal(Enumerable.Range(1, 18), Regex.Matches(output, @"messageNumber=(\d+)").Select(m => int.Parse(m.Groups[1].Value)));
        Assert.Contains("Now go forth, Operator!", output);
        Assert.Contains("no object named Battle Menu", output);
        Assert.Contains("Text: \"DISCONNECTED\"", output);
        Assert.DoesNotContain("[exception]", output);
    }

    [Fact]
    public void OptionsKeyOpensAndClosesTheMenuAndThePadButtonsAct() {
        using var host = new HostRun();
        host.Run("click TutorialSkipButton");
        host.EditProfile(("deckList", Enumerable.Range(1, 10).SelectMany(card => Enumerable.Repeat(card, 4)).ToList()));
        // The skip was saved by the previous run, and EditProfile gives the 40-card deck of cards
        // 1 to 10 four times each. Options is pressed twice, first opening the menu and then
        // closing it.
        string output = host.Run(Training.Concat(new[] {
            "press Options", "show Options Menu", "press Options", "show Options Menu",
            "click TouchUp", "wait 0.3", "click TouchRight", "wait 0.3", "click TouchDown", "wait 0.3", "show Player1",
            "click TouchLeft", "wait 0.3", "click TouchAuto", "wait 0.5", "show Player1", "show Player2",
            "wait 15", "key Space", "click Card Slot 1", "click Card Slot 2", "click Run", "wait 2", "show Disk Drive",
            "click TouchCycle", "show Disk Drive", "click TouchCard", "wait 1", "show Disk Drive", "show Player1" }).ToArray());
        Assert.Contains("Options Menu (active) at (0, 0, 0)", output);
        Assert.Contains("Options Menu (active) at (5100, -1000, 0)", output);
        Assert.Contains("playerPosition=\"Tile 9\"", output);
        Assert.Contains("playerPosition=\"Tile 8\"", output);
        Assert.Contains("pAutoCannon", output);
        Assert.Contains("pHP=990", output);
        // Cycle turns the two-card hand, Card uses its first card.
        var hands = Regex.Matches(output, @"hand=\[(\d+),?(\d*)\]").Select(m => (m.Groups[1].Value, m.Groups[2].Value)).ToList();
        Assert.Equal(3, hands.Count);
        Assert.NotEqual(hands[0].Item1, hands[0].Item2);
        Assert.Equal((hands[0].Item2, hands[0].Item1), hands[1]);
        Assert.Equal((hands[0].Item1, ""), hands[2]);
        Assert.Contains("useCard=" + hands[0].Item2 + " ", output);
        Assert.DoesNotContain("[exception]", output);
    }
}

/// <summary>The rules the tutorial, the options menu and the pad rest on.</summary>
public class TutorialRules
{
    [Fact]
    public void ThePadIsRefusedWhileTheOptionsMenuIsOpen() {
        using var host = new HostRun();
        // While Options is open, TouchUp and TouchAuto do nothing: menuToggle=False, the player
        // stays on Tile 8 and useCard=0. After closing, TouchUp moves to Tile 2.
        string output = host.Run("click TutorialSkipButton", "click ButtonTraining", "click TrainingButton", "wait 3",
            "press Options", "click TouchUp", "wait 0.3", "click TouchAuto", "wait 0.3", "show Player1", "show Options",
            "press Options", "click TouchUp", "wait 0.3", "show Player1", "show Options");
        Assert.Contains("menuToggle=False", output);
        // The ".*\n.*" ties the position and useCard to neighbouring lines of one show. The
        // trailing space keeps useCard=0 from matching a longer number.
        Assert.Matches("playerPosition=\"Tile 8\".*\n.*useCard=0 ", output);
        Assert.Contains("menuToggle=True", output);
        Assert.Contains("playerPosition=\"Tile 2\"", output);
    }

    [Fact]
    public void TouchModeShowsOrHidesThePadAndPicksTheTutorialsInstructions() {
        using var host = new HostRun();
        string pad = host.Run("click TutorialOKButton", "wait 2", "click Battle Button", "show Battle Text", "show Touch Controls");
        // The first run uses the saved Pad mode. This run clicks PadButton to save Swipe before
        // starting the tutorial from TutorialButton, so the swipe text shows and TouchUp can't be
        // found.
        string swipe = host.Run("click OptionsButton", "click PadButton", "click ButtonTraining", "click TutorialButton", "wait 2",
            "click Battle Button", "show Battle Text", "show Touch Controls", "click TouchUp");
        Assert.Contains("Press Up, Down, Left, and Right to move", pad);
        Assert.Contains("Touch Controls (active)", pad);
        Assert.Contains("Swipe Up, Down, Left, and Right", swipe);
        Assert.Contains("Touch Controls (inactive)", swipe);
        Assert.Contains("no active object named TouchUp", swipe);
        Assert.DoesNotContain("[exception]", pad + swipe);
    }

    [Fact]
    public void OnlyTheTutorialShowsItsMenuDealsItsCardsAndFillsTheMeter() {
        using var host = new HostRun();
        string tutorial = host.Run("click TutorialOKButton", "wait 2", "show Battle Menu", "show Disk Drive", "show Player1");
        string training = host.Run("click ButtonTraining", "click TrainingButton", "wait 2", "show Battle Menu", "show Disk Drive", "show Player1");
        Assert.Contains("Battle Menu (active) at (0, 29, 0)", tutorial);
        // In the tutorial the deck is empty, the drawn cards are fixed and the EX meter is already
        // full, unlike Training below.
        Assert.Contains("deck=[] hand=[] drawHand=[12,4,21,22,18]", tutorial);
        Assert.Contains("EXDamage=300 playerStatus=\"EX\"", tutorial);
        // Once both players are found the training hides the menu.
        Assert.Contains("Battle Menu (inactive) at (0, 700, 0)", training);
        Assert.DoesNotContain("drawHand=[12,4,21,22,18]", training);
        // The tutorial left the saved Sample Deck alone.
        Assert.DoesNotContain("drawHand=[-111", training);
        Assert.Contains("EXDamage=0 playerStatus=\"Normal\"", training);
    }
}

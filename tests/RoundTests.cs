using Xunit;

namespace Tests;

/// <summary>Rounds, match end, ads and disconnects (B13, B14, T16).</summary>
public class RoundTests
{

    static IEnumerable<string> Autos(int n) { return Enumerable.Range(0, n).SelectMany(_ => new[] { "press Back", "wait 1.6" }); }

    /// <summary>Opens the Disk Drive, takes five Grenades (2 fuel each in an Aggro deck), runs and throws them at the bot.</summary>
    static IEnumerable<string> Grenades() {
        return new[] { "key Space", "wait 0.1" }.Concat(Enumerable.Repeat("click Card Slot 1", 5))
            .Concat(new[] { "click Run", "wait 1.2" }).Concat(Enumerable.Repeat(new[] { "press Confirm", "wait 0.6" }, 5).SelectMany(c => c));
    }

    static string Leave(HostRun host, params string[] start) {
        return host.Run(start.Concat(new[] { "wait 2", "press Options", "click Disconnect Button", "wait 1", "show NetworkStateText", "show VS", "show Data" }).ToArray());
    }

    [Fact]
    public void MatchIsFirstToTwoKnockOutsWithTheBoardResetBetween() {
        using var host = HostRun.WithProfile(("deckList", Enumerable.Repeat(35, 40).ToList()), ("deckType", "Aggro"));
        // Round 1: autos until the bar fills, then two Drives of grenades knock the bot out.
        var round1 = new[] { "click ButtonTraining", "click TrainingButton", "wait 1.5" }
            .Concat(Autos(10)).Concat(Grenades()).Concat(Autos(8)).Concat(Grenades())
            .Concat(new[] { "wait 1", "show VS", "wait 3.5", "show VS", "show", "show Turn Bar", "show Disk Drive" });
        // Round 2: the reset lets the Drive open at once; the second KO ends the match.
        var round2 = Grenades().Concat(Autos(9)).Concat(Grenades()).Concat(Autos(2))
            .Concat(new[] { "show VS", "wait 3.5", "show NetworkStateText", "show VS", "show Data",
                // A new direct-host match waits for its opponent.
                "click RoomButton", "click MP", "wait 2", "show VS" });
        string[] output = host.Run(round1.Concat(round2).ToArray()).Split("> show VS");

        // The KO counts one win and pauses the game; it is still one win once the next round has started.
        Assert.Contains("p1Wins=1 p2Wins=0 winner=False roundStarted=False", output[1]);
        Assert.Contains("triggers=[VS,KO]", output[1]);
        Assert.Contains("p1Wins=1 p2Wins=0 winner=False roundStarted=True", output[2]);
        // Players, turn bar and deck are reset.
        Assert.Contains("P2Text1: 1000", output[2]);
        Assert.Contains("Turn Number: 1", output[2]);
        Assert.Contains("CardsInDeck: 40", output[2]);
        Assert.Contains("gamePaused=False fuel=0", output[2]);
        Assert.Contains("hand=[] drawHand=[35,35,35,35,35]", output[2]);
        // Two wins decide the match; the end scene (Title) loads, with no ad after a Training match.
        Assert.Contains("p1Wins=2 p2Wins=0 winner=True roundStarted=False", output[3]);
        Assert.Contains("Text: \"DISCONNECTED\"", output[3]);
        Assert.Contains("no object named VS", output[4]);
        Assert.DoesNotContain("[ads]", string.Concat(output));
        // It leaves as leaving does: the host stopped and the game mode back to Normal.
        Assert.Contains("[network] server stopped", output[3]);
        Assert.Contains("gamemode=\"Normal\"", output[4]);
        Assert.Contains("gameStarted=False", output[5]);
        Assert.DoesNotContain("Player2 (active)", output[5]);
    }

    [Fact]
    public void LeavingReturnsToTheTitleAndADroppedMatchShowsTheDisconnectMessage() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        string output = Leave(host, "click ButtonTraining", "click TrainingButton");
        Assert.Contains("Text: \"DISCONNECTED\"", output);
        Assert.Contains("no object named VS", output);
        Assert.Contains("gamemode=\"Normal\"", output);
        Assert.DoesNotContain("[ads]", output); // a Training match shows no ad
        // Leaving by choice shows no disconnect message; a match that dropped (the flag saved) shows it once.
        Assert.Contains("disconnected=False", output);
        host.EditProfile(("disconnected", true));
        output = host.Run("show Disconnect Message", "click DisconnectMessageButton", "show Disconnect Message");
        Assert.Contains("Disconnect Message (active) at (0, 0, 0)", output);
        Assert.EndsWith("Disconnect Message (active) at (3500, -1000, 0)", output.Trim());
    }

    [Fact]
    public void AnOnlineMatchEndsWithTheVideoAdAndTheAdButtonShowsTheRewardedAd() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        string output = Leave(host, "click RoomButton", "click MP");
        Assert.Contains("[ads] showing video", output);
        Assert.Contains("Text: \"DISCONNECTED\"", output);
        Assert.Contains("[ads] showing rewardedVideo", host.Run("click AdButton"));
    }

    [Fact]
    public void NoAdInTutorialOrWithAdsRemoved() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        string tutorial = Leave(host, "click ButtonTraining", "click TutorialButton");
        Assert.Contains("Text: \"DISCONNECTED\"", tutorial);
        Assert.DoesNotContain("[ads]", tutorial);
        host.EditProfile(("adBlock", true));
        string online = Leave(host, "click AdButton", "click RoomButton", "click MP");
        Assert.Contains("AdButton is not interactable", online);
        Assert.Contains("Text: \"DISCONNECTED\"", online);
        Assert.DoesNotContain("[ads]", online);
    }
}

/// <summary>The end of a match that can't be played to its end here: the one-process network has no second player.</summary>
[Collection("in-process host")]
public class RoundRules
{
    [Fact]
    public void ADecidedOnlineMatchShowsOneVideoAdOnTheTitle() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        // At the "#" line the direct-host match counts two wins, as Player's death handler would.
        string output = host.RunHere(new[] { "click RoomButton", "click MP", "wait 1", "# decided", "wait 3.5", "show Data", "show NetworkStateText" }, () => {
            VS vs = UnityEngine.Object.FindObjectOfType<VS>();
            vs.gameStarted = true;
            vs.Networkp1Wins = 2;
            vs.Networkwinner = true;
        });
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "\\[ads\\] showing video"));
        Assert.Contains("[network] server stopped", output);
        Assert.Contains("gamemode=\"Normal\"", output);
        Assert.Contains("Text: \"DISCONNECTED\"", output);
    }
}

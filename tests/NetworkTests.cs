/*
 * Tests online play from the title through HostRun, reading the shown objects and the [network]
 * and [matchmaker] log lines. NetworkMatch.Matches is a static list that a test fills with
 * MatchDesc entries before running the host in this process with RunHere. The matchmaker then
 * lists those entries. The room mode, chosen by RoomButton clicks, decides whether a run hosts,
 * connects directly or searches public matches.
 */
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;
using Xunit;

namespace Tests;

/// <summary>
/// DisableParallelization keeps the classes in this collection from running alongside other
/// collections, since they share process-wide state such as NetworkMatch.Matches.
/// </summary>
[CollectionDefinition("in-process host", DisableParallelization = true)]
public class InProcessHost { }

/// <summary>Online play from the title: match modes, public matchmaking, direct host and client (T12-T14).</summary>
[Collection("in-process host")]
public class NetworkTests
{

    [Fact]
    public void MatchModesCycleWithTheirTexts() {
        using var host = new HostRun();
        // RoomButton cycles DIRECT HOST, DIRECT CLIENT and PUBLIC MATCH. The match password is "v1
        // " plus the room text: direct host uses localhost with gameState=1, and public uses the
        // typed name with gameState=0. Selecting the field empties it, giving "v1 ".
        string output = host.Run("click TutorialSkipButton", "click RoomButton", "show RoomText", "show MatchText", "show Network",
            "click RoomButton", "show RoomText", "click RoomButton", "show RoomText", "show PlaceholderMatch",
            "set InputFieldRoomName abc", "show Network", "select InputFieldRoomName", "show Network",
            "click PublicButton", "show PublicText", "show InputFieldRoomName", "click PublicButton", "click PublicButton", "show PublicText");
        Assert.Contains("Text: \"DIRECT HOST\"\n> show MatchText\nMatchText (active) at (0, 0, 0)\n  Text: \"localhost\"", output);
        Assert.Contains("password=\"v1 localhost\" gameState=1", output);
        Assert.Contains("Text: \"DIRECT CLIENT\"", output);
        Assert.Contains("Text: \"PUBLIC MATCH\"\n> show PlaceholderMatch\nPlaceholderMatch (active) at (0, 0, 0)\n  Text: \"Enter Match Code\"", output);
        Assert.Contains("password=\"v1 abc\" gameState=0", output);
        Assert.Contains("password=\"v1 \" gameState=0", output);
        Assert.Contains("PublicText (active) at (0, 0, 0)\n  Text: \"DIRECT HOST\"", output);
        Assert.Contains("InputField: text=\"\" enabled=False", output);
        Assert.EndsWith("Text: \"PUBLIC\"", output.Trim());
    }

    [Fact]
    public void PublicMatchSkipsFullMatchesAndJoinsAnOpenOne() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        // The 2/2 match is skipped with a log line and the 1/2 one is joined. Both carry "v1 ",
        // matching a public match with an empty room name.
        NetworkMatch.Matches.Add(new MatchDesc { networkId = (NetworkID)900, name = "full", currentSize = 2, maxSize = 2, password = "v1 " });
        NetworkMatch.Matches.Add(new MatchDesc { networkId = (NetworkID)902, name = "open", currentSize = 1, maxSize = 2, password = "v1 " });
        string text = host.RunHere(new[] { "click MP", "wait 0.5", "show NetworkStateText" });
        Assert.Contains("Skipping full match full", text);
        Assert.Contains("Join match succeeded", text);
        Assert.Contains("[network] client connecting to", text);
        Assert.Contains("Text: \"JOINED\"", text);
    }

    [Fact]
    public void PublicMatchIsCreatedWhenNoneIsOpenAndStopCancelsIt() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        // With no match listed, one is created and hosted. Stop removes it, shows DISCONNECTED and
        // brings EngageButton back as the last shown object.
        string output = host.Run("click MP", "wait 0.15", "show NetworkStateText", "show CancelButton", "click Stop", "wait 0.2", "show NetworkStateText", "show EngageButton");
        Assert.Contains("[matchmaker] 0 match(es) listed", output);
        Assert.Contains("[matchmaker] match created", output);
        Assert.Contains("Text: \"HOSTING\"", output);
        Assert.Contains("CancelButton (active)", output);
        Assert.EndsWith("EngageButton (active) at (0, 0, 0)", output.Trim());
        Assert.Contains("[matchmaker] match removed", output);
        Assert.DoesNotContain("Create match succeeded", output);
        Assert.Contains("Text: \"DISCONNECTED\"", output.Substring(output.LastIndexOf("click Stop")));
    }

    [Fact]
    public void DirectHostWaitsInBattleAndDirectClientConnectsOnPort1985() {
        using var host = HostRun.WithProfile(("deckList", Turn.FullDeck));
        string output = host.Run("click RoomButton", "click MP", "wait 0.5", "show Player1", "show Network");
        Assert.Contains("[network] hosting on port 1985", output);
        Assert.Contains("Player1 (active) at (-78, -22, 0)", output);
        Assert.Contains("player1=True player2=False localGame=True", output);
        Assert.DoesNotContain("Player2 (active)", output);

        // Two RoomButton clicks reach DIRECT CLIENT. The typed address is joined with port 1985,
        // and the run ends with gameSearch=True and DISCONNECTED.
        output = host.Run("click RoomButton", "click RoomButton", "set InputFieldRoomName 127.0.0.1", "click MP", "wait 0.5", "show Deck", "show NetworkStateText");
        Assert.Contains("[network] client connecting to 127.0.0.1:1985", output);
        Assert.Contains("gameSearch=True", output);
        Assert.Contains("Text: \"DISCONNECTED\"", output);
    }
}

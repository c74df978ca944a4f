/*
 * Checks the title prompts, the deck editor, the nine decks and the hex editor by running the host
 * with typed commands and matching its log. ShowEditor opens the editor on a new profile's Sample
 * Deck, and OpenEditor also empties that deck; Script joins command lists in order and Times
 * repeats one command. Several tests run the host more than once on the same data directory, so
 * later runs read the profile that earlier runs saved. DeckPromptSelection runs the host in this
 * process so it can read the event system's selected object at start-up.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The title prompts, the deck editor, the nine decks and the hex editor (T8-T11).</summary>
public class DeckTests
{
    static readonly string[] ShowEditor = { "click TutorialSkipButton", "click Deck Button", "wait 0.5", "click Deck Exit Button" };
    // A new profile's Deck 1 is the Sample Deck: these start from it emptied.
    static readonly string[] OpenEditor = ShowEditor.Concat(new[] { "click DeleteDeckButton", "click DeckOKButton" }).ToArray();

    static string[] Script(params IEnumerable<string>[] parts) { return parts.SelectMany(p => p).ToArray(); }

    /// <summary>
    /// For example, Times(5, "click Collection Slot 1") clicks the same slot five times, which is
    /// one more than the copy limit shown below.
    /// </summary>
    static IEnumerable<string> Times(int n, string command) { return Enumerable.Repeat(command, n); }

    [Fact]
    public void PromptsOpenAndClose() {
        using var host = new HostRun();
        // A closed prompt is not always deactivated: Tutorial Message goes inactive, but Training
        // Menu moves to x 5100 and Deck Limit Message moves to (2000, 122).
        string output = host.Run("show Tutorial Message", "click TutorialSkipButton", "show Tutorial Message",
            "click Deck Button", "wait 0.5", "show Deck Tutorial Message", "click Deck Exit Button", "show Deck Tutorial Message",
            "click Deck Button", "wait 0.5", "click ButtonTraining", "show Training Menu", "press Back", "show Training Menu",
            "click MP", "show Deck Limit Message", "click DeckLimitButton", "show Deck Limit Message");
        Assert.Contains("Tutorial Message (active) at (-5, 20, 0)", output);
        Assert.Contains("Tutorial Message (inactive)", output);
        Assert.Contains("Deck Tutorial Message (active) at (0, 0, 0)", output);
        Assert.Contains("Training Menu (active) at (0, 0, 0)", output);
        Assert.Contains("Training Menu (active) at (5100, 0, 0)", output);
        Assert.Contains("Deck Limit Message (active) at (-5, 20, 0)", output);
        Assert.Contains("Deck Limit Message (active) at (2000, 122, 0)", output);
    }

    [Fact]
    public void DeckEditorKeepsTheCopyAndSizeLimits() {
        using var host = new HostRun();
        // Two collection pages of five slots with five clicks each make 50 attempts; each card
        // stops at four copies, so cards 1-10 fill the deck to exactly 40.
        var fill = Enumerable.Range(0, 2).SelectMany(page => Enumerable.Range(1, 5).SelectMany(slot => Times(5, "click Collection Slot " + slot)).Append("click CollectionDown"));
        string output = host.Run(Script(OpenEditor, new[] { "click CollectionDown" }, fill,
            new[] { "show CardCount", "click Collection Slot 1", "show CardCount", "click Deck Slot 1", "show CardCount",
                "select Deck Slot 2", "show CardNameH", "set DeckNameInputField Cannons" }));
        // 40/40 is printed both after the fill and after one more click, so the extra card is
        // refused; removing Deck Slot 1 then gives 39/40.
        Assert.Equal(2, Regex.Matches(output, "Text: \"40/40\"").Count);
        Assert.Contains("Text: \"39/40\"", output);
        Assert.Contains("CardNameH (active) at (2, 0, 0)\n  Text: \"Frost Pike\"", output);

        // This second run on the same data directory reads back what the first run saved, and
        // output now holds only this run. Cancelling the delete keeps 39 cards, and confirming it
        // leaves 0.
        output = host.Run("show Data", "click Deck Button", "click DeleteDeckButton", "click DeckCancelButton", "show CardCount",
            "click DeleteDeckButton", "click DeckOKButton", "show CardCount");
        // Four copies each of cards 1-10, less the one card 1 that was removed: 3 + 9 * 4 = 39
        // entries.
        Assert.Equal("[1,1,1,2,2,2,2,3,3,3,3,4,4,4,4,5,5,5,5,6,6,6,6,7,7,7,7,8,8,8,8,9,9,9,9,10,10,10,10]", Turn.Values(output, "deckList").Last());
        Assert.Equal("\"Cannons\"", Turn.Values(output, "deckName").Last());
        Assert.Contains("Text: \"39/40\"", output);
        Assert.Contains("Text: \"0/40\"", output);
    }

    [Fact]
    public void RemovingACopyKeepsTheDeckPage() {
        using var host = new HostRun();
        // Cards 1-7 make two deck pages; card 6 opens page 2 with two copies, and removing one leaves 10 cards.
        string output = host.Run(Script(OpenEditor, new[] { "click CollectionDown" }, Enumerable.Range(1, 5).Select(slot => "click Collection Slot " + slot),
            new[] { "click CollectionDown" }, Times(2, "click Collection Slot 1"), Times(4, "click Collection Slot 2"),
            new[] { "click DeckDown", "click Deck Slot 1", "show CardCount", "show Deck Slot 1" }));
        // Five single cards, two of card 6 and four of card 7 make 11 cards; removing one leaves
        // 10, and the first slot of page 2 still shows card 6.
        Assert.Contains("Text: \"10/40\"", output);
        Assert.Contains("Card: cardIndex=6 ", output);
    }

    [Fact]
    public void SavedCollectionIsKept() {
        using var host = HostRun.WithProfile(("collectionList", new List<int> { 3, 4, 5 }));
        string output = host.Run(Script(ShowEditor, new[] { "show Collection" }));
        Assert.Contains("collection=[3,4,5] ", output);
    }

    [Fact]
    public void SortModesOrderTheDeck() {
        using var host = new HostRun();
        var add = Enumerable.Range(0, 3).SelectMany(page => Enumerable.Range(1, 5).Select(slot => "click Collection Slot " + slot).Append("click CollectionDown"));
        var sorts = new[] { "Damage", "Index", "Fuel", "Alpha", "Element" }.SelectMany(m => new[] { "click Sort" + m, "show Deck" });
        string output = host.Run(Script(OpenEditor, add, sorts));
        // Each part after a show Deck echo is parsed into its Card lines, and the index group
        // accepts a minus sign.
        var shown = Regex.Split(output, "> show Deck\n").Skip(1).Select(part =>
            Regex.Matches(part, "  Card: cardIndex=(-?\\d+) cardName=\"([^\"]*)\" fuelCost=(\\d+) rank=\"[^\"]*\" damage=(\\d+) element=\"([^\"]*)\"")
                .Select(m => (index: int.Parse(m.Groups[1].Value), name: m.Groups[2].Value, fuel: int.Parse(m.Groups[3].Value),
                    damage: int.Parse(m.Groups[4].Value), element: m.Groups[5].Value)).ToList()).ToList();
        Assert.All(shown, cards => Assert.Equal(15, cards.Count));
        bool Ordered<T>(List<T> list, Func<T, T, bool> inOrder) => list.Zip(list.Skip(1)).All(p => inOrder(p.First, p.Second));
        // Damage sorts ascending with ties broken by index; Index and Fuel sort ascending, Alpha
        // sorts by name ascending, and Element sorts by element name descending.
        Assert.True(Ordered(shown[0], (a, b) => a.damage < b.damage || a.damage == b.damage && a.index < b.index));
        Assert.True(Ordered(shown[1], (a, b) => a.index <= b.index));
        Assert.True(Ordered(shown[2], (a, b) => a.fuel <= b.fuel));
        Assert.True(Ordered(shown[3], (a, b) => string.Compare(a.name, b.name) <= 0));
        Assert.True(Ordered(shown[4], (a, b) => string.Compare(a.element, b.element) >= 0));
    }

    [Fact]
    public void ArchetypeSetsTheFuelCosts() {
        using var host = new HostRun();
        string output = host.Run(Script(OpenEditor, new[] { "click CollectionDown", "click Collection Slot 1", "show FuelCost", "show AggroButton",
            "click AggroButton", "click AggroButton", "click DeckDown", "click DeckUp", "show FuelCost", "show AggroButton" }));
        // This reads only the FuelCost text printed right after each show FuelCost, in order: the
        // one card costs 5 before the two AggroButton clicks and 6 after them.
        var fuel = Regex.Matches(output, "> show FuelCost\nFuelCost \\(active\\) at \\(2, 0, 0\\)\n  Text: \"(\\d+)\"").Select(m => m.Groups[1].Value);
        Assert.Equal(new[] { "5", "6" }, fuel);
        Assert.Contains("Image: sprite=Midrange Button", output);
        Assert.Contains("Image: sprite=Aggro Button", output);
    }

    [Fact]
    public void NineDecksWrapAndKeepTheirOwnCards() {
        using var host = new HostRun();
        // Right then Left comes back to Deck 1, which still shows the Sample Deck's 39 cards and
        // matches deckList.
        string sample = host.Run(Script(ShowEditor, new[] { "click DeckButtonRight", "click DeckButtonLeft", "show CardCount", "show Data" }));
        Assert.Contains("Text: \"39/40\"", sample);
        Assert.Equal(Turn.Values(sample, "deck1").Single(), Turn.Values(sample, "deckList").Single());
        Assert.Contains("deck1Name=\"Sample Deck\"", sample);
        // Deck 1 becomes a single card 1 named First; DeckButtonLeft from Deck 1 wraps to Deck 9,
        // which then gets two copies of card 2.
        host.Run(Script(OpenEditor, new[] { "click CollectionDown", "click Collection Slot 1", "click AggroButton",
            "set DeckNameInputField First", "click DeckButtonLeft", "click Collection Slot 2", "click Collection Slot 2" }));
        string output = host.Run("show DeckNumberText", "show Data", "click DeckButtonRight", "show DeckNumberText", "show Data");
        Assert.Contains("Text: \"Deck 9\"", output);
        Assert.Contains("Text: \"Deck 1\"", output);
        // Each deck keeps its own list: deck1 stays [1] while deck9 holds [2,2], and one
        // AggroButton click saved the type Control.
        Assert.Equal("[1]", Turn.Values(output, "deck1").Last());
        Assert.Equal("[2,2]", Turn.Values(output, "deck9").Last());
        Assert.Equal("[1]", Turn.Values(output, "deckList").Last());
        Assert.Equal("\"First\"", Turn.Values(output, "deck1Name").Last());
        Assert.Equal("\"Control\"", Turn.Values(output, "deck1Type").Last());
    }

    [Fact]
    public void HexEditorKeepsTheHexRules() {
        using var host = new HostRun();
        // The five Deck lines trace the hex list. Clicking hexes 1, 1 and 2 leaves [1]; then 4 and
        // 3 give [1,4]; removing Slot 2 and clicking 5 then 3 give [1,5]. After Slot 2 is removed
        // again, a cancelled delete shows [1] and a confirmed one shows [].
        string output = host.Run(Script(OpenEditor, new[] { "click HexButton2",
            "click Hex Collection 1", "click Hex Collection 1", "click Hex Collection 2", "show Deck",
            "click Hex Collection 4", "click Hex Collection 3", "show Deck",
            "click Hex Slot 2", "click Hex Collection 5", "click Hex Collection 3", "show Deck", "select Hex Slot 2", "show HexNameH",
            // Removing a hex keeps the hex collection on its page.
            "click HexCollectionDown", "click Hex Slot 2", "show Hex Collection 1",
            "click DeleteHexButton", "click HexCancelButton", "show Deck", "click DeleteHexButton", "click HexOKButton", "show Deck",
            "click Hex Slot 1" }));
        var hexes = Regex.Matches(output, "Deck: deck=\\[[^\\]]*\\] hexes=(\\[[^\\]]*\\])").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "[1]", "[1,4]", "[1,5]", "[1]", "[]" }, hexes);
        Assert.Contains("HexNameH (active) at (2, 0, 0)\n  Text: \"Hover\"", output);
        // After HexCollectionDown, the first collection slot shows hexIndex 6, and it still does
        // after a hex is removed.
        Assert.Contains("Hex Collection 1 (active) at (2, 0, 0)\n  Image: sprite=none color=RGBA(1, 1, 1, 1)\n  Button: interactable=True enabled=True\n  Hex: hexIndex=6 ", output);
        Assert.DoesNotContain("[exception]", output);
    }
}

/// <summary>What the title's prompts select, read from the stand-in's event system.</summary>
[Collection("in-process host")]
public class DeckPromptSelection
{
    [Fact]
    public void FirstStartSelectsTheTutorialPrompt() {
        using var host = new HostRun();
        string selected = null;
        // The host skips the # line, but reading it calls the lambda, so the selection is taken
        // after start-up and before any further command.
        host.RunHere(new[] { "# started" }, () =>
            selected = UnityEngine.Object.FindObjectOfType<UnityEngine.EventSystems.EventSystem>().currentSelectedGameObject.name);
        Assert.Equal("TutorialOKButton", selected);
    }
}

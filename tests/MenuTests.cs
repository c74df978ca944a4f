/*
 * Drives the title menus through HostRun with scripted commands and checks the printed state of
 * objects and of the saved profile. Each test owns one HostRun in a using block. A later Run on
 * the same host starts from what an earlier Run saved, so options are changed in one run and read
 * back in the next. An open menu prints at one position, while a closed one stays active but
 * prints elsewhere.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The title menus: options, volume, social, shop and escape (T3-T7).</summary>
public class MenuTests
{
    [Fact]
    public void OptionsCycleWrapAndAreSavedPerDeck() {
        using var host = new HostRun();
        // The first run changes each option once and steps the palette and taunt left from their
        // start. The names asserted below are the entries reached by wrapping left past the first
        // one.
        string first = host.Run("click TutorialSkipButton", "click OptionsButton", "click RegionButton",
            "click PingToggle", "click NetworkConnectionToggle", "click PadButton",
            "click PaletteLeft", "click TauntLeft", "show PaletteName", "show TauntName");
        Assert.Contains("PaletteName (active) at (0, 0, 0)\n  Text: \"Electrode\"", first);
        Assert.Contains("TauntName (active) at (0, 0, 0)\n  Text: \"Raging\"", first);
        // This run starts from the saved profile. The single region click of the first run shows
        // as North America, and three more clicks bring it to Automatic. The pad click saved
        // Swipe, so SwipeButton is active and PadButton inactive.
        string output = host.Run("click OptionsButton", "show RegionText", "show SwipeButton", "show PadButton",
            "click RegionButton", "click RegionButton", "click RegionButton", "show RegionText", "show Data");
        Assert.Contains("Text: \"North America\"", output);
        Assert.Contains("SwipeButton (active)", output);
        Assert.Contains("PadButton (inactive)", output);
        Assert.Contains("Text: \"Automatic\"", output);
        // Last reads the value from the final show Data, after every click of this run.
        Assert.Equal("True", Turn.Values(output, "pingToggle").Last());
        Assert.Equal("True", Turn.Values(output, "networkToggle").Last());
        Assert.Equal("\"Swipe\"", Turn.Values(output, "touchMode").Last());
        Assert.Equal("35", Turn.Values(output, "palette1").Last());
        Assert.Equal("\"taunt3\"", Turn.Values(output, "taunt1").Last());
    }

    [Fact]
    public void VolumeSlidersSetSourcesShowPercentAndSave() {
        using var host = new HostRun();
        // Volumes are set in one run and shown in the next, so the texts, the AudioSource volumes
        // and musicVolume all come from the profile. 0.333 prints as 33% and 0.004 as 0%.
        host.Run("click OptionsButton", "set SFXVolume 0.333", "set MusicVolume 0.004");
        string output = host.Run("show SFXText", "show MusicText", "show AudioManager", "show Data");
        Assert.Contains("\"33%\"", output);
        Assert.Contains("\"0%\"", output);
        Assert.Contains("AudioSource: MenuConfirm volume=0.333", output);
        Assert.Contains("AudioSource: Rivals volume=0.004", output);
        Assert.Equal("0.004", Turn.Values(output, "musicVolume").Last());
    }

    [Fact]
    public void SocialMenuOpensLinksAndCloses() {
        using var host = new HostRun();
        // Opening the social menu leaves OptionsButton interactable but disabled. Each link button
        // logs one OpenURL, and Back moves the menu to its closed position and enables
        // OptionsButton again.
        string output = host.Run("click TutorialSkipButton", "click Social Button", "show SocialMenu", "show OptionsButton",
            "click DiscordButton", "click TwitterButton", "click WebsiteButton", "press Back", "show SocialMenu", "show OptionsButton");
        Assert.Contains("SocialMenu (active) at (-35.4, 381.2, 0)", output);
        Assert.Contains("Button: interactable=True enabled=False", output);
        Assert.Equal(3, Regex.Matches(output, @"\[OpenURL\] https://").Count);
        Assert.Contains("SocialMenu (active) at (4700, -77.2, 0)", output);
        Assert.EndsWith("Button: interactable=True enabled=True", output.Trim());
    }

    [Fact]
    public void ShopBrowsesWrapsAndSellsForBitsOnly() {
        using var host = new HostRun();
        host.Run("click TutorialSkipButton");
        // With the starting profile, neither the bits button nor the money buttons change palettes
        // or adBlock. The money purchase only logs unpaid.
        string output = host.Run("click ShopButton", "click ShopPaletteLeft", "show PalettesName", "show PaletteBitsButton Label",
            "click ShopPaletteRight", "click ShopPaletteRight", "show PaletteBitsButton Label",
            "click PaletteBitsButton", "click PaletteMoneyButton", "click AdMoneyButton", "show Data",
            "click ShopButton", "show ShopMenu", "click ShopButton", "show ShopMenu");
        Assert.Contains("PalettesName (active) at (0, 0, 0)\n  Text: \"Verduous\"", output);
        Assert.Contains("Text: \"500\"", output);
        Assert.Contains("Text: \"UNLOCKED\"", output);
        Assert.Contains("[store] purchase palette: unpaid", output);
        Assert.Equal("[0,1]", Turn.Values(output, "palettes").Last());
        Assert.Equal("False", Turn.Values(output, "adBlock").Last());
        Assert.Contains("ShopMenu (inactive)", output);
        // Searching from the last show ShopMenu checks only the state after the second ShopButton
        // click.
        Assert.Contains("Shop: optionsToggle=True", output.Substring(output.LastIndexOf("show ShopMenu")));

        // EditProfile writes 500 bits into the save between runs. That pays for the palette two
        // steps right and adds 2 to the owned list.
        host.EditProfile(("bits", 500));
        output = host.Run("click ShopButton", "click ShopPaletteRight", "click ShopPaletteRight", "click PaletteBitsButton", "click ShopButton", "show Data");
        Assert.Equal("[0,1,2]", Turn.Values(output, "palettes").Last());
    }

    [Fact]
    public void EscapeMenuOpensClosesAndQuits() {
        using var host = new HostRun();
        // Options closes the escape menu to (5100, -1000), and key Escape sets escapeOpen again.
        // EscapeYes quits, so the run stops before show Data is echoed.
        string output = host.Run("click TutorialSkipButton", "click Escape Button", "show Escape Menu", "press Options", "show Escape Menu",
            "click Deck Button", "press Options", "show Deck Editor", "show Escape Menu", "key Escape", "show Escape Menu",
            "click EscapeYes", "show Data");
        Assert.Contains("Escape Menu (active) at (0, 0, 0)", output);
        Assert.Contains("Escape Menu (active) at (5100, -1000, 0)\n  Escape: escapeOpen=False\n> click Deck Button", output);
        Assert.Contains("DeckEditor: deckOpen=False", output);
        Assert.Contains("Escape: escapeOpen=True", output.Substring(output.LastIndexOf("key Escape")));
        Assert.Contains("[Application.Quit]", output);
        Assert.DoesNotContain("> show Data", output);
    }
}

/*
 * Checks the first start and the save file playerInfo.dat in the host's data directory. A fresh
 * profile with default name, deck, volumes and touch mode is made and written. A changed volume is
 * seen by the next run, and a file holding another serialized type is refused.
 */
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Tests;

public class TitleTests
{
    [Fact]
    public void FirstStartMakesAndSavesTheProfile() {
        using var host = new HostRun();
        string output = host.Run("show", "show Data", "show Tutorial Message", "show AudioManager");
        Assert.Contains("playerName=\"Operator\"", output);
        Assert.Contains("deck1Name=\"Sample Deck\"", output);
        // Deck 1, the working deck, is the Sample Deck.
        Assert.Equal(Turn.Values(output, "deck1").Single(), Turn.Values(output, "deckList").Single());
        Assert.Contains("deckName=\"Sample Deck\"", output);
        Assert.Contains("sfxVolume=0.75 musicVolume=0.25", output);
        Assert.Contains("touchMode=\"Pad\"", output);
        Assert.Contains("NetworkStateText: DISCONNECTED", output);
        Assert.Contains("Tutorial Message (active) at (-5, 20, 0)", output);
        Assert.Matches(@"AudioSource: ChillMa[xc] volume=0\.25 playing", output);
        Assert.True(File.Exists(Path.Combine(host.DataDir, "playerInfo.dat")));
        Assert.DoesNotContain("[exception]", output);
    }

    [Fact]
    public void ProfilePersistsAcrossRestarts() {
        using var host = new HostRun();
        host.Run("click OptionsButton", "set SFXVolume 0.5");
        string output = host.Run("show Data", "show SFXText", "show Tutorial Message");
        Assert.Contains("sfxVolume=0.5 ", output);
        Assert.Contains("\"50%\"", output);
        // On this second run the tutorial message prints at a different position than on the first
        // start.
        Assert.Contains("Tutorial Message (active) at (2000, 122, 0)", output);
    }

    [Fact]
    public void SaveFileHoldingAnotherTypeIsRefused() {
        using var host = new HostRun();
        // The Hashtable is written with BinaryFormatter before any run. The host must log its type
        // and load none of its values.
        using (FileStream f = File.Create(Path.Combine(host.DataDir, "playerInfo.dat")))
            new BinaryFormatter().Serialize(f, new System.Collections.Hashtable { { "playerName", "Intruder" } });
        string output = host.Run("show Data");
        Assert.Contains("Unexpected type in save file: System.Collections.Hashtable", output);
        Assert.DoesNotContain("Intruder", output);
    }
}

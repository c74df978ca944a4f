/*
 * Keeps one game-data object alive across scene loads. It holds the player's profile, settings,
 * and nine deck slots with their names, types, hex lists, palettes and taunts. On Awake it reads
 * the save file, fills and saves first-run defaults, then matches the ad button to the ad-block
 * flag. Save copies every saved field into the nested PlayerData record and binary-serializes it
 * to playerInfo.dat under the persistent data path. Load reverses this through a binder that
 * limits which types the file may create. Other scripts, such as AdManager, read the values
 * through the static Data.data reference.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;

public class Data : MonoBehaviour {
    /// <summary>
    /// Points to the first instance created. Any later instance destroys its own object in Awake.
    /// </summary>
    public static Data data;

    public string playerName;
    public string gamemode;
    public bool tutorialFinished;
    public bool deckTutorialFinished;
    public List<int> collectionList;
    public List<int> deckList;
    public List<int> hexList;
    public List<int> tutorialDeck;
    /// <summary>
    /// Set to true once the first-run defaults have been written. Read back from the file, it tells
    /// Awake to skip the defaults on later launches.
    /// </summary>
    public bool onFirstLoad;
    public int bits;
    public List<int> palettes, taunts;
    public bool adBlock;

    public float sfxVolume, musicVolume;
    public bool networkToggle, pingToggle;
    public string region, touchMode;
    public bool disconnected;

    /// <summary>
    /// Each numbered slot pairs with the hex, type, name, palette and taunt fields of the same
    /// number. deckList, deckName and deckType hold a selected deck, which is set from slot 1 on
    /// first run.
    /// </summary>
    public List<int> deck1, deck2, deck3, deck4, deck5, deck6, deck7, deck8, deck9;
    public int deckNumber;

    public List<int> hex1, hex2, hex3, hex4, hex5, hex6, hex7, hex8, hex9;
    public int hexNumber;

    public string deckType;
    public string deck1Type, deck2Type, deck3Type, deck4Type, deck5Type, deck6Type, deck7Type, deck8Type, deck9Type;

    public string deckName;
    public string deck1Name, deck2Name, deck3Name, deck4Name, deck5Name, deck6Name, deck7Name, deck8Name, deck9Name;

    public int palette1, palette2, palette3, palette4, palette5, palette6, palette7, palette8, palette9;
    public int currentPalette;

    public string taunt1, taunt2, taunt3, taunt4, taunt5, taunt6, taunt7, taunt8, taunt9;
    public int tauntNumber;
    public string currentTaunt;

    void Awake () {
        if(data == null){
            // DontDestroyOnLoad keeps this object through scene changes, so the loaded data lasts
            // for the whole session.
            DontDestroyOnLoad(gameObject);
            data = this;
        } else if(data != this){
            Destroy(gameObject);
        }

        // Load must run before the onFirstLoad check, because that flag only becomes true when
        // read from the file. With no file it stays at its default of false, and the first-run
        // block runs.
        Load();

        // The game mode is not saved, so every launch starts in "Normal".
        gamemode = "Normal";
        // Example: on the first launch there is no file, so onFirstLoad is false. The defaults
        // below are set and Save writes them. On the next launch Load reads onFirstLoad as true
        // and this block is skipped.
        if(!onFirstLoad){
            musicVolume = 0.25f;
            sfxVolume = 0.75f;
            tutorialFinished = false;
            region = "Automatic";

            palettes.Add(0);
            palettes.Add(1);

            playerName = "Operator";
            currentTaunt = "taunt1";
            taunt1 = "taunt1";

            deck1 = new List<int>(new[]{-1, -2, -4, -5, 1, 1, 2, 3, 3, 4, 4, 5, 9, 9, 11, 12, 12, 14, 15, 15, 19, 20, 21, 21, 21, 21, 22, 22, 27, 31, 32, 32, 32, 35, 35, 35, 36, 44, 44});
            deck1Name = "Sample Deck";
            deck1Type = "Midrange";
            // deckList now refers to the same list object as deck1, so a change made through
            // either one shows in both until one of them is reassigned.
            deckList = deck1;
            deckName = deck1Name;
            deckType = deck1Type;
            touchMode = "Pad";
            Debug.Log("FIRST");
            onFirstLoad = true;
            // Saving here writes the defaults at once instead of waiting for OnApplicationQuit.
            Save();
        }

        if(adBlock){
            GameObject.Find("AdButton").GetComponent<Button>().interactable = false;
        }
        // CheckAdBlock sets the button in both directions, so it also enables the ad button when
        // adBlock is false.
        CheckAdBlock();
    }

    /// <summary>
    /// Saves all current values when the application exits, so changes made during play persist
    /// without a separate Save call.
    /// </summary>
    void OnApplicationQuit(){
        Save();
    }

    public void Save() {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any existing file, so each Save rewrites the whole record.
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

        // PlayerData receives references to the live lists; their current contents are written
        // when Serialize runs below.
        PlayerData player = new PlayerData();
        player.playerName = playerName;
        player.tutorialFinished = tutorialFinished;
        player.deckTutorialFinished = deckTutorialFinished;
        player.collectionList = collectionList;
        player.deckList = deckList;
        player.hexList = hexList;
        player.deckName = deckName;
        player.sfxVolume = sfxVolume;
        player.musicVolume = musicVolume;
        player.onFirstLoad = onFirstLoad;
        player.networkToggle = networkToggle;
        player.pingToggle = pingToggle;
        player.region = region;
        player.touchMode = touchMode;
        player.bits = bits;
        player.palettes = palettes;
        player.taunts = taunts;
        player.adBlock = adBlock;
        player.disconnected = disconnected;

        player.deck1 = deck1;
        player.deck2 = deck2;
        player.deck3 = deck3;
        player.deck4 = deck4;
        player.deck5 = deck5;
        player.deck6 = deck6;
        player.deck7 = deck7;
        player.deck8 = deck8;
        player.deck9 = deck9;

        player.hex1 = hex1;
        player.hex2 = hex2;
        player.hex3 = hex3;
        player.hex4 = hex4;
        player.hex5 = hex5;
        player.hex6 = hex6;
        player.hex7 = hex7;
        player.hex8 = hex8;
        player.hex9 = hex9;
        player.hexNumber = hexNumber;

        player.deckType = deckType;
        player.deck1Name = deck1Name;
        player.deck2Name = deck2Name;
        player.deck3Name = deck3Name;
        player.deck4Name = deck4Name;
        player.deck5Name = deck5Name;
        player.deck6Name = deck6Name;
        player.deck7Name = deck7Name;
        player.deck8Name = deck8Name;
        player.deck9Name = deck9Name;

        player.deck1Type = deck1Type;
        player.deck2Type = deck2Type;
        player.deck3Type = deck3Type;
        player.deck4Type = deck4Type;
        player.deck5Type = deck5Type;
        player.deck6Type = deck6Type;
        player.deck7Type = deck7Type;
        player.deck8Type = deck8Type;
        player.deck9Type = deck9Type;

        player.palette1 = palette1;
        player.palette2 = palette2;
        player.palette3 = palette3;
        player.palette4 = palette4;
        player.palette5 = palette5;
        player.palette6 = palette6;
        player.palette7 = palette7;
        player.palette8 = palette8;
        player.palette9 = palette9;

        player.deckNumber = deckNumber;
        player.currentPalette = currentPalette;

        player.taunt1 = taunt1;
        player.taunt2 = taunt2;
        player.taunt3 = taunt3;
        player.taunt4 = taunt4;
        player.taunt5 = taunt5;
        player.taunt6 = taunt6;
        player.taunt7 = taunt7;
        player.taunt8 = taunt8;
        player.taunt9 = taunt9;

        player.tauntNumber = tauntNumber;
        player.currentTaunt = currentTaunt;

        bf.Serialize(file, player);
        file.Close();
    }

    public void Load() {
        // The tutorial deck is rebuilt from this fixed list on every Load and is never read from
        // the file.
        tutorialDeck = new List<int>(new[]{12, 4, 21, 22, 18, 18, 18, 18, 18, 18});
        // With no save file, every other field keeps its current value.
        if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder limits deserialization to PlayerData and integer lists. Any other type in
            // the stream makes Deserialize throw a SerializationException out of Load.
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
            // Each value written in Save is read back below. A field persists only if it appears
            // in Save, in Load and in PlayerData.
            PlayerData player = (PlayerData)bf.Deserialize(file);
            file.Close();

            playerName = player.playerName;
            tutorialFinished = player.tutorialFinished;
            deckTutorialFinished = player.deckTutorialFinished;
            collectionList = player.collectionList;
            deckList = player.deckList;
            hexList = player.hexList;
            deckName = player.deckName;
            deckType = player.deckType;
            sfxVolume = player.sfxVolume;
            musicVolume = player.musicVolume;
            onFirstLoad = player.onFirstLoad;
            networkToggle = player.networkToggle;
            pingToggle = player.pingToggle;
            region = player.region;
            touchMode = player.touchMode;
            bits = player.bits;
            palettes = player.palettes;
            taunts = player.taunts;
            adBlock = player.adBlock;
            disconnected = player.disconnected;

            deck1 = player.deck1;
            deck2 = player.deck2;
            deck3 = player.deck3;
            deck4 = player.deck4;
            deck5 = player.deck5;
            deck6 = player.deck6;
            deck7 = player.deck7;
            deck8 = player.deck8;
            deck9 = player.deck9;

            hex1 = player.hex1;
            hex2 = player.hex2;
            hex3 = player.hex3;
            hex4 = player.hex4;
            hex5 = player.hex5;
            hex6 = player.hex6;
            hex7 = player.hex7;
            hex8 = player.hex8;
            hex9 = player.hex9;
            hexNumber = player.hexNumber;

            deck1Type = player.deck1Type;
            deck2Type = player.deck2Type;
            deck3Type = player.deck3Type;
            deck4Type = player.deck4Type;
            deck5Type = player.deck5Type;
            deck6Type = player.deck6Type;
            deck7Type = player.deck7Type;
            deck8Type = player.deck8Type;
            deck9Type = player.deck9Type;
            
            deck1Name = player.deck1Name;
            deck2Name = player.deck2Name;
            deck3Name = player.deck3Name;
            deck4Name = player.deck4Name;
            deck5Name = player.deck5Name;
            deck6Name = player.deck6Name;
            deck7Name = player.deck7Name;
            deck8Name = player.deck8Name;
            deck9Name = player.deck9Name;

            palette1 = player.palette1;
            palette2 = player.palette2;
            palette3 = player.palette3;
            palette4 = player.palette4;
            palette5 = player.palette5;
            palette6 = player.palette6;
            palette7 = player.palette7;
            palette8 = player.palette8;
            palette9 = player.palette9;

            deckNumber = player.deckNumber;
            currentPalette = player.currentPalette;

            taunt1 = player.taunt1;
            taunt2 = player.taunt2;
            taunt3 = player.taunt3;
            taunt4 = player.taunt4;
            taunt5 = player.taunt5;
            taunt6 = player.taunt6;
            taunt7 = player.taunt7;
            taunt8 = player.taunt8;
            taunt9 = player.taunt9;

            tauntNumber = player.tauntNumber;
            currentTaunt = player.currentTaunt;
        }
    }

    // Only the save data types may be created when reading the save file.
    sealed class PlayerDataBinder : SerializationBinder {
        /// <summary>
        /// Matching uses the type name only and ignores the assembly name. PlayerData must match
        /// its exact full name. List&lt;int&gt; is matched by prefix, because after the comma the
        /// bracketed argument carries Int32's assembly-qualified name.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName) {
            if(typeName == typeof(PlayerData).FullName) {
                return typeof(PlayerData);
            }
            if(typeName.StartsWith("System.Collections.Generic.List`1[[System.Int32,")) {
                return typeof(List<int>);
            }
            // Any other type is rejected, including lists of any element type other than Int32.
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    /// <summary>
    /// A serializable copy of the saved Data fields, filled by Save and read back by Load.
    /// </summary>
    [Serializable]
    class PlayerData {
        public string playerName;
        public bool tutorialFinished;
        public bool deckTutorialFinished;
        public List<int> collectionList;
        public List<int> deckList;
        public List<int> hexList;
        public List<int> tutorialDeck;
        public float sfxVolume, musicVolume;
        public bool onFirstLoad;
        public bool networkToggle, pingToggle;
        public string region, touchMode;
        public bool disconnected;
        public int bits;
        public List<int> palettes, taunts;
        public bool adBlock;

        public List<int> deck1, deck2, deck3, deck4, deck5, deck6, deck7, deck8, deck9;
        public List<int> hex1, hex2, hex3, hex4, hex5, hex6, hex7, hex8, hex9;
        public int hexNumber;

        public string deckType;
        public string deck1Type, deck2Type, deck3Type, deck4Type, deck5Type, deck6Type, deck7Type, deck8Type, deck9Type;

        public string deckName;
        public string deck1Name, deck2Name, deck3Name, deck4Name, deck5Name, deck6Name, deck7Name, deck8Name, deck9Name;

        public int palette1, palette2, palette3, palette4, palette5, palette6, palette7, palette8, palette9;

        public int deckNumber;
        public int currentPalette;

        public string taunt1, taunt2, taunt3, taunt4, taunt5, taunt6, taunt7, taunt8, taunt9;
        public int tauntNumber;
        public string currentTaunt;
    }

    /// <summary>
    /// Logs "Normal" for 0 and "DC" for 1; any other value logs nothing.
    /// </summary>
    public void DebugMsg(int dc){
        if(dc == 0) {
            Debug.Log("Normal");
        }
        if(dc == 1) {
            Debug.Log("DC");
        }
    }

    /// <summary>
    /// Sets the ad-block flag, disables the ad button at once and saves immediately, so the flag
    /// persists even before the app quits.
    /// </summary>
    public void AdBlock() {
        adBlock = true;
        GameObject.Find("AdButton").GetComponent<Button>().interactable = false;
        Save();
    }

    /// <summary>
    /// This needs a scene object named "AdButton". Without it, Find returns null and this call
    /// throws.
    /// </summary>
    public void CheckAdBlock() {
        if(adBlock) {
            GameObject.Find("AdButton").GetComponent<Button>().interactable = false;
        } else {
            GameObject.Find("AdButton").GetComponent<Button>().interactable = true;
        }
    }
}

/*
 * Runs the options screen: it shows the saved settings, and each button handler changes one
 * setting in the shared Data.data store and saves it. Start finds the UI pieces by object name,
 * keeping any already set in the inspector. Palette and taunt choices are stored per slot:
 * Data.data.deckNumber picks one of nine palette fields and Data.data.tauntNumber one of nine
 * taunt fields. ChangePalette and ChangeTaunt load the chosen slot. GetPalette and GetTaunt step
 * the value, write it back to that slot and to the current setting, update the preview and save.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Options : MonoBehaviour
{
    /// <summary>
    /// Preview targets for the palette: the palette component on TWHalf and the one on SkinPlayer.
    /// Both are always set to the same index.
    /// </summary>
    public DPSpritePaletteUI palette1;
    public DPSpritePalette palette2;

    public GameObject tutorialMessageGO;

    public Text paletteText;
    /// <summary>
    /// paletteNum steps through 1 to 9 on the screen; paletteInt is the palette index, 0 to 35.
    /// </summary>
    public int paletteNum;
    public int paletteInt;

    public Text tauntText;
    /// <summary>
    /// tauntInt is 0 to 2 and tauntString its stored form, taunt1 to taunt3. TauntIntToString and
    /// TauntStringToInt keep the two in step.
    /// </summary>
    public int tauntNum;
    public int tauntInt;
    public string tauntString;

    public Text regionText;
    public EventSystem eventSystem;
    public Animator tauntAnimator;
    public Toggle networkToggle;
    public Toggle pingToggle;

    public GameObject touchButtons;
    public Button swipeButton;
    public Button padButton;

    void Start()
    {
        gameObject.SetActive(true);

        // Each lookup below runs only when the field is empty and the named object exists.
        // Inspector values therefore win, and a missing object leaves the field null for the
        // handlers that use it.
        if (paletteText == null && GameObject.Find("PaletteName") != null)
            paletteText = GameObject.Find("PaletteName").GetComponent<Text>();
        if (tauntText == null && GameObject.Find("TauntName") != null)
            tauntText = GameObject.Find("TauntName").GetComponent<Text>();

        // Always looked up. GameObject.Find sees only active objects, so the tutorial message must
        // be active when Start runs or PlayTutorial later fails on null.
        tutorialMessageGO = GameObject.Find("Tutorial Message");

        if (tauntAnimator == null && GameObject.Find("SkinPlayer") != null)
            tauntAnimator = GameObject.Find("SkinPlayer").GetComponent<Animator>();

        if (palette1 == null && GameObject.Find("TWHalf") != null)
            palette1 = GameObject.Find("TWHalf").GetComponent<DPSpritePaletteUI>();
        if (palette2 == null && GameObject.Find("SkinPlayer") != null)
            palette2 = GameObject.Find("SkinPlayer").GetComponent<DPSpritePalette>();

        if (pingToggle == null && GameObject.Find("PingToggle") != null)
            pingToggle = GameObject.Find("PingToggle").GetComponent<Toggle>();
        if (networkToggle == null && GameObject.Find("NetworkConnectionToggle") != null)
            networkToggle = GameObject.Find("NetworkConnectionToggle").GetComponent<Toggle>();

        if (touchButtons == null && GameObject.Find("TouchButtons") != null)
            touchButtons = GameObject.Find("TouchButtons");
        if (padButton == null && GameObject.Find("PadButton") != null)
            padButton = GameObject.Find("PadButton").GetComponent<Button>();
        if (swipeButton == null && GameObject.Find("SwipeButton") != null)
            swipeButton = GameObject.Find("SwipeButton").GetComponent<Button>();

        // Also always looked up, and Start throws if no object named EventSystem exists.
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
    }

    /// <summary>
    /// Needs regionText, both toggles, touchButtons and both touch buttons set. A null region shows
    /// as Automatic. A touch mode other than Pad or Swipe shows the touch buttons but leaves the
    /// two mode buttons as they were.
    /// </summary>
    public void Configure()
    {
        // Set Region
        if (Data.data.region != null)
            regionText.text = Data.data.region;
        else
            regionText.text = "Automatic";

        // Set Toggle Positions
        networkToggle.isOn = Data.data.networkToggle;
        pingToggle.isOn = Data.data.pingToggle;

        // Set Touch Buttons
        touchButtons.SetActive(true);
        if (Data.data.touchMode == "Pad")
        {
            swipeButton.gameObject.SetActive(false);
            padButton.gameObject.SetActive(true);
        }
        if (Data.data.touchMode == "Swipe")
        {
            padButton.gameObject.SetActive(false);
            swipeButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// mode is the mode of the button that was pressed, and the press switches to the other one:
    /// Pad stores Swipe and shows the Swipe button, so the visible button names the stored mode.
    /// Any other string changes nothing but is still saved and still plays the sound.
    /// </summary>
    public void TouchMode(string mode)
    {
        if (mode == "Pad")
        {
            Data.data.touchMode = "Swipe";
            padButton.gameObject.SetActive(false);
            swipeButton.gameObject.SetActive(true);
        }
        if (mode == "Swipe")
        {
            Data.data.touchMode = "Pad";
            swipeButton.gameObject.SetActive(false);
            padButton.gameObject.SetActive(true);
        }

        Data.data.Save();
        FindObjectOfType<AudioManager>().Play("OptionsMenu");
    }

    public void PlayTutorial()
    {
        // Requires an object named Network that carries a NetworkMgr.
        GameObject.Find("Network").GetComponent<NetworkMgr>().StartTutorial();
        tutorialMessageGO.SetActive(false);
    }

    public void ToggleNetworkConnection()
    {
        // Copies the toggle's current state into the saved setting; TogglePing does the same for
        // the ping toggle.
        if (networkToggle.isOn == true)
            Data.data.networkToggle = true;
        else
            Data.data.networkToggle = false;
        Data.data.Save();
    }

    public void TogglePing()
    {
        if (pingToggle.isOn == true)
            Data.data.pingToggle = true;
        else
            Data.data.pingToggle = false;
        Data.data.Save();
    }

    public void RegionSwitch()
    {
        FindObjectOfType<AudioManager>().Play("OptionsMenu");
        // Cycles Automatic, North America, Europe, Asia and back to Automatic, keyed on the text
        // shown; any other text restarts at Automatic. Afterwards region holds the string
        // Automatic rather than null, which Configure shows the same way.
        switch (regionText.text)
        {
            case ("Automatic"):
                regionText.text = "North America";
                Data.data.region = regionText.text;
                break;

            case ("North America"):
                regionText.text = "Europe";
                Data.data.region = regionText.text;
                break;

            case ("Europe"):
                regionText.text = "Asia";
                Data.data.region = regionText.text;
                break;

            case ("Asia"):
                regionText.text = "Automatic";
                Data.data.region = regionText.text;
                break;

            default:
                regionText.text = "Automatic";
                Data.data.region = regionText.text;
                break;
        }
    }

    public void OnDeckPaletteClick(int change)
    {
        FindObjectOfType<AudioManager>().Play("OptionsMenu");
        // Wraps within 1 to 9: 9 + 1 gives 1 and 1 - 1 gives 9. ChangePalette then picks the slot
        // from Data.data.deckNumber.
        paletteNum = paletteNum + change;
        if (paletteNum > 9)
            paletteNum = 1;
        if (paletteNum < 1)
            paletteNum = 9;

        ChangePalette();
    }

    public void GetPalette(int fwdBack)
    {
        // A step of 0 refreshes the current palette silently, which is how ChangePalette calls it.
        if (fwdBack != 0)
            FindObjectOfType<AudioManager>().Play("OptionsMenu");

        paletteInt = paletteInt + fwdBack;
        // Wraps within 0 to 35, the range GetPaletteName names: 35 + 1 gives 0 and 0 - 1 gives 35.
        // Larger steps do not wrap modulo; for example 34 + 3 gives 37 and then 0.
        if (paletteInt > 35)
            paletteInt = 0;
        if (paletteInt < 0)
            paletteInt = 35;


        // A deck number outside 1 to 9 writes no slot, though the palette still becomes current
        // below.
        switch (Data.data.deckNumber)
        {
            case 1:
                Data.data.palette1 = paletteInt;
                break;
            case 2:
                Data.data.palette2 = paletteInt;
                break;
            case 3:
                Data.data.palette3 = paletteInt;
                break;
            case 4:
                Data.data.palette4 = paletteInt;
                break;
            case 5:
                Data.data.palette5 = paletteInt;
                break;
            case 6:
                Data.data.palette6 = paletteInt;
                break;
            case 7:
                Data.data.palette7 = paletteInt;
                break;
            case 8:
                Data.data.palette8 = paletteInt;
                break;
            case 9:
                Data.data.palette9 = paletteInt;
                break;
        }

        // Both preview components must be set here, and they get the same index so they match.
        palette1.SetPaletteIndex(paletteInt);
        palette2.SetPaletteIndex(paletteInt);
        GetPaletteName(paletteInt);
        Data.data.currentPalette = paletteInt;
        Data.data.Save();
    }

    public void ChangePalette()
    {
        // A deck number outside 1 to 9 keeps whatever paletteInt held before.
        switch (Data.data.deckNumber)
        {
            case 1:
                paletteInt = Data.data.palette1;
                break;
            case 2:
                paletteInt = Data.data.palette2;
                break;
            case 3:
                paletteInt = Data.data.palette3;
                break;
            case 4:
                paletteInt = Data.data.palette4;
                break;
            case 5:
                paletteInt = Data.data.palette5;
                break;
            case 6:
                paletteInt = Data.data.palette6;
                break;
            case 7:
                paletteInt = Data.data.palette7;
                break;
            case 8:
                paletteInt = Data.data.palette8;
                break;
            case 9:
                paletteInt = Data.data.palette9;
                break;
        }
        // Applies the loaded index without a sound. This also writes the same value back to the
        // slot and saves, before the further Save and Load here.
        GetPalette(0);
        Data.data.Save();
        Data.data.Load();
    }

    public void GetPaletteName(int pNum)
    {
        // Names for indexes 0 to 35; any other value leaves the text as it was.
        switch (pNum)
        {
            case 0:
                paletteText.text = "Stock";
                break;
            case 1:
                paletteText.text = "Matte";
                break;
            case 2:
                paletteText.text = "Jet";
                break;
            case 3:
                paletteText.text = "Weapon";
                break;
            case 4:
                paletteText.text = "FieldTested";
                break;
            case 5:
                paletteText.text = "Edgy";
                break;
            case 6:
                paletteText.text = "Apache";
                break;
            case 7:
                paletteText.text = "Razor";
                break;
            case 8:
                paletteText.text = "Operator";
                break;
            case 9:
                paletteText.text = "GoldSoul";
                break;
            case 10:
                paletteText.text = "Frosty";
                break;
            case 11:
                paletteText.text = "b0ss";
                break;
            case 12:
                paletteText.text = "AESTHETIC";
                break;
            case 13:
                paletteText.text = "Naught";
                break;
            case 14:
                paletteText.text = "OmegaNaught";
                break;
            case 15:
                paletteText.text = "Monaco";
                break;
            case 16:
                paletteText.text = "Xis";
                break;
            case 17:
                paletteText.text = "Glossy";
                break;
            case 18:
                paletteText.text = "Void";
                break;
            case 19:
                paletteText.text = "SolarFlare";
                break;
            case 20:
                paletteText.text = "Lich";
                break;
            case 21:
                paletteText.text = "Graduation";
                break;
            case 22:
                paletteText.text = "Pro";
                break;
            case 23:
                paletteText.text = "Whiteout";
                break;
            case 24:
                paletteText.text = "Mr.EP";
                break;
            case 25:
                paletteText.text = "CobChamp";
                break;
            case 26:
                paletteText.text = "Lo-Fi";
                break;
            case 27:
                paletteText.text = "High-New";
                break;
            case 28:
                paletteText.text = "Elesh";
                break;
            case 29:
                paletteText.text = "Pacifica";
                break;
            case 30:
                paletteText.text = "Sunset";
                break;
            case 31:
                paletteText.text = "Flat Earth";
                break;
            case 32:
                paletteText.text = "Years";
                break;
            case 33:
                paletteText.text = "Verduous";
                break;
            case 34:
                paletteText.text = "Cold Steel";
                break;
            case 35:
                paletteText.text = "Electrode";
                break;
        }
    }

    public void TauntIntToString()
    {
        // Only 0 to 2 map; any other value keeps the previous tauntString.
        switch (tauntInt)
        {
            case 0:
                tauntString = "taunt1";
                break;
            case 1:
                tauntString = "taunt2";
                break;
            case 2:
                tauntString = "taunt3";
                break;
        }
    }

    public void TauntStringToInt()
    {
        // The reverse of TauntIntToString; an unknown or null string keeps the previous tauntInt.
        switch (tauntString)
        {
            case "taunt1":
                tauntInt = 0;
                break;
            case "taunt2":
                tauntInt = 1;
                break;
            case "taunt3":
                tauntInt = 2;
                break;
        }
    }

    public void GetTaunt(int fwdBack)
    {
        if (fwdBack != 0)
            FindObjectOfType<AudioManager>().Play("OptionsMenu");
        // Wraps within 0 to 2: 2 + 1 gives 0 and 0 - 1 gives 2.
        tauntInt = tauntInt + fwdBack;
        if (tauntInt > 2)
            tauntInt = 0;
        if (tauntInt < 0)
            tauntInt = 2;

        TauntIntToString();

        // The taunt slot comes from Data.data.tauntNumber, separate from the deck number used for
        // palettes. Outside 1 to 9 no slot is written.
        switch (Data.data.tauntNumber)
        {
            case 1:
                Data.data.taunt1 = tauntString;
                break;
            case 2:
                Data.data.taunt2 = tauntString;
                break;
            case 3:
                Data.data.taunt3 = tauntString;
                break;
            case 4:
                Data.data.taunt4 = tauntString;
                break;
            case 5:
                Data.data.taunt5 = tauntString;
                break;
            case 6:
                Data.data.taunt6 = tauntString;
                break;
            case 7:
                Data.data.taunt7 = tauntString;
                break;
            case 8:
                Data.data.taunt8 = tauntString;
                break;
            case 9:
                Data.data.taunt9 = tauntString;
                break;
        }

        // Shows the name and fires the matching preview trigger before the choice is stored as
        // current and saved.
        GetTauntName(tauntInt);
        Data.data.currentTaunt = tauntString;
        Data.data.Save();
        Data.data.Load();
    }

    public void ChangeTaunt()
    {
        // Loads the slot for Data.data.tauntNumber; outside 1 to 9 tauntString keeps its previous
        // value.
        switch (Data.data.tauntNumber)
        {
            case 1:
                tauntString = Data.data.taunt1;
                break;
            case 2:
                tauntString = Data.data.taunt2;
                break;
            case 3:
                tauntString = Data.data.taunt3;
                break;
            case 4:
                tauntString = Data.data.taunt4;
                break;
            case 5:
                tauntString = Data.data.taunt5;
                break;
            case 6:
                tauntString = Data.data.taunt6;
                break;
            case 7:
                tauntString = Data.data.taunt7;
                break;
            case 8:
                tauntString = Data.data.taunt8;
                break;
            case 9:
                tauntString = Data.data.taunt9;
                break;
        }
        // Stored as current before conversion. A saved string that TauntStringToInt does not know
        // still becomes current, while tauntInt and the shown name stay on the previous taunt.
        Data.data.currentTaunt = tauntString;
        TauntStringToInt();
        GetTauntName(tauntInt);
        Data.data.Save();
        Data.data.Load();
    }

    public void GetTauntName(int taunt)
    {
        // Indexes 0, 1 and 2 show their names and fire animator triggers t1, t2 and t3; other
        // values change nothing.
        switch (taunt)
        {
            case 0:
                tauntText.text = "Offline";
                tauntAnimator.SetTrigger("t1");
                break;
            case 1:
                tauntText.text = "Tri Think";
                tauntAnimator.SetTrigger("t2");
                break;
            case 2:
                tauntText.text = "Raging";
                tauntAnimator.SetTrigger("t3");
                break;
        }
    }

    public void ResetIdle()
    {
        // Sets the animator's idle trigger. The trigger names here and in GetTauntName must match
        // the parameters of the SkinPlayer animator.
        tauntAnimator.SetTrigger("idle");
    }
}

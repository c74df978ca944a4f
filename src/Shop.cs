/*
 * Runs the palette shop menu. Opening it loads saved data, switches off and greys the main menu's
 * controls, and moves selection into the shop; closing undoes all of that, and both directions
 * save the data. Browsing steps a wrapping index over the palettes, shows that palette's name,
 * applies it to the preview sprite and restyles the money and bits buttons from the saved unlocked
 * list and the bit balance. Buying adds the current browse index to that same saved list, so the
 * index must already point at the wanted palette when a purchase is made.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop : MonoBehaviour {
	public GameObject shopGO;
	/// <summary>
	/// True while the shop is open. Update reads it to decide whether Back closes the shop, and
	/// each OpenCloseShop call flips it.
	/// </summary>
	public bool optionsToggle;
	public EventSystem eventSystem;
    public List<int> paletteList;
    /// <summary>
    /// Current palette index. BrowsePalette's wrap checks keep it within 0..33, and PurchasePalette
    /// buys whichever index it holds.
    /// </summary>
    public int browsePalette;
    public Text palettesName;
    public DPSpritePalette playerPalette;
    public Animator playerTaunt;
    public Button paletteMoney;
    public Button paletteBits;
    public Button tauntMoney;
    public Button tauntBits;
    public GameObject purchaseConfirmMenu;
    public Text purchaseText;
    public string payment;

    /// <summary>
    /// GameObject.Find returns only active objects, so every object named here, the shop menu
    /// included, must be active when Awake runs; otherwise the chained GetComponent call, or a
    /// later use of the null field, fails.
    /// </summary>
    void Awake () {
		shopGO = GameObject.Find("ShopMenu");
		optionsToggle = false;
		eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        palettesName = GameObject.Find("PalettesName").GetComponent<Text>();
        playerPalette = GameObject.Find("PlayerPalette").GetComponent<DPSpritePalette>();
        playerTaunt = GameObject.Find("PlayerTaunt").GetComponent<Animator>();
        paletteMoney = GameObject.Find("PaletteMoneyButton").GetComponent<Button>();
        paletteBits = GameObject.Find("PaletteBitsButton").GetComponent<Button>();
        tauntMoney = GameObject.Find("TauntMoneyButton").GetComponent<Button>();
        tauntBits = GameObject.Find("TauntBitsButton").GetComponent<Button>();
        purchaseConfirmMenu = GameObject.Find("Purchase Confirm Menu");
        purchaseText = GameObject.Find("PurchaseText").GetComponent<Text>();

        // Fills the list with the 33 values 0 through 32, one per pass.
        for (int i = 0; i < 33; i++)
        {
            paletteList.Add(i);
        }

        // Resets the index and then browses by a step of 0, so the first entry's name, preview and
        // button styling appear without moving; the browse sound still plays.
        browsePalette = 0;
        BrowsePalette(0);

        // Awake has just set optionsToggle to false, so this call flips it to true and the shop
        // opens, loading data, as soon as the object wakes.
        OpenCloseShop();
    }

	void Update () {
		// Back is honoured only while the shop is open, so it can close the shop but never open
		// it.
		if (optionsToggle == true && Input.GetButtonDown("Back")) {
			OpenCloseShop();
		}
	}

	public void OpenCloseShop() {
        // The flag is flipped before the checks, so exactly one of the two blocks below runs on
        // each call.
        optionsToggle = !optionsToggle;

        if (optionsToggle == true) {
			FindObjectOfType<AudioManager>().Play("MenuConfirm");
			// Saved data is reloaded each time the shop opens.
			Data.data.Load();

			// Activation has to come before the AdMoneyButton lookup below, because Find skips
			// inactive objects.
			shopGO.SetActive(true);
			GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
			GameObject.Find("MP").GetComponent<Button>().enabled = false;
			GameObject.Find("Stop").GetComponent<Button>().enabled = false;
			GameObject.Find("InputFieldRoomName").GetComponent<InputField>().enabled = false;
			GameObject.Find("ButtonTraining").GetComponent<Button>().enabled = false;
			GameObject.Find("OptionsButton").GetComponent<Button>().enabled = false;
			GameObject.Find("Social Button").GetComponent<Button>().enabled = false;
			GameObject.Find("BattleButton").GetComponent<Button>().enabled = false;
			GameObject.Find("PublicButton").GetComponent<Button>().enabled = false;
			GameObject.Find("Deck Button").GetComponent<Button>().enabled = false;
			GameObject.Find("DeckButtonLeft").GetComponent<Button>().enabled = false;
			GameObject.Find("DeckButtonRight").GetComponent<Button>().enabled = false;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
            GameObject.Find("MP").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Stop").GetComponent<Image>().color = Color.gray;
            GameObject.Find("ButtonTraining").GetComponent<Image>().color = Color.gray;
            GameObject.Find("OptionsButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Social Button").GetComponent<Image>().color = Color.gray;
            GameObject.Find("BattleButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("PublicButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Level").GetComponent<Image>().color = Color.gray;
			// Moves keyboard or controller focus onto a shop button so that navigation starts
			// inside the shop.
			eventSystem.SetSelectedGameObject(GameObject.Find("AdMoneyButton"));
		} 
		if (optionsToggle == false) {
			FindObjectOfType<AudioManager>().Play("MenuDeny");
			GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
			GameObject.Find("MP").GetComponent<Button>().enabled = true;
			GameObject.Find("Stop").GetComponent<Button>().enabled = true;
			GameObject.Find("InputFieldRoomName").GetComponent<InputField>().enabled = true;
			GameObject.Find("ButtonTraining").GetComponent<Button>().enabled = true;
			GameObject.Find("OptionsButton").GetComponent<Button>().enabled = true;
			GameObject.Find("Social Button").GetComponent<Button>().enabled = true;
			GameObject.Find("BattleButton").GetComponent<Button>().enabled = true;
			GameObject.Find("PublicButton").GetComponent<Button>().enabled = true;
			GameObject.Find("Deck Button").GetComponent<Button>().enabled = true;
			GameObject.Find("DeckButtonLeft").GetComponent<Button>().enabled = true;
			GameObject.Find("DeckButtonRight").GetComponent<Button>().enabled = true;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("MP").GetComponent<Image>().color = Color.white;
            GameObject.Find("Stop").GetComponent<Image>().color = Color.white;
            GameObject.Find("ButtonTraining").GetComponent<Image>().color = Color.white;
            GameObject.Find("OptionsButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("Social Button").GetComponent<Image>().color = Color.white;
            GameObject.Find("BattleButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("PublicButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("Level").GetComponent<Image>().color = Color.white;
			// Focus returns to the main menu's shop button before the shop menu is hidden on the
			// next line.
			eventSystem.SetSelectedGameObject(GameObject.Find("ShopButton"));
			shopGO.SetActive(false);
		}
		// Runs after both the open and the close branch, so every toggle writes the data.
		Data.data.Save();
	}

    /// <summary>
    /// The argument is the step: +1 or -1 moves one entry, and 0 only refreshes the display.
    /// Wrapping resets to the opposite end rather than carrying the remainder. From 33 a step of +1
    /// gives 34, which becomes 0; from 0 a step of -1 gives -1, which becomes 33; a step of +2 from
    /// 33 also lands on 0.
    /// </summary>
    public void BrowsePalette(int value)
    {
        browsePalette = browsePalette + value;
        FindObjectOfType<AudioManager>().Play("OptionsMenu");

        if (browsePalette > 33)
        {
            browsePalette = 0;
        }

        if (browsePalette < 0)
        {
            browsePalette = 33;
        }

        // Maps each index in 0..33 to its display name. The wrap checks above keep the index
        // inside this range, so no default case is reached.
        switch (browsePalette)
        {
            case 0:
                palettesName.text = "Stock";
                break;
            case 1:
                palettesName.text = "Matte";
                break;
            case 2:
                palettesName.text = "Jet";
                break;
            case 3:
                palettesName.text = "Weapon";
                break;
            case 4:
                palettesName.text = "FieldTested";
                break;
            case 5:
                palettesName.text = "Edgy";
                break;
            case 6:
                palettesName.text = "Apache";
                break;
            case 7:
                palettesName.text = "Razor";
                break;
            case 8:
                palettesName.text = "Operator";
                break;
            case 9:
                palettesName.text = "GoldSoul";
                break;
            case 10:
                palettesName.text = "Frosty";
                break;
            case 11:
                palettesName.text = "b0ss";
                break;
            case 12:
                palettesName.text = "AESTHETIC";
                break;
            case 13:
                palettesName.text = "Naught";
                break;
            case 14:
                palettesName.text = "OmegaNaught";
                break;
            case 15:
                palettesName.text = "Monaco";
                break;
            case 16:
                palettesName.text = "Xis";
                break;
            case 17:
                palettesName.text = "Glossy";
                break;
            case 18:
                palettesName.text = "Void";
                break;
            case 19:
                palettesName.text = "SolarFlare";
                break;
            case 20:
                palettesName.text = "Lich";
                break;
            case 21:
                palettesName.text = "Graduation";
                break;
            case 22:
                palettesName.text = "Pro";
                break;
            case 23:
                palettesName.text = "Whiteout";
                break;
            case 24:
                palettesName.text = "Mr.EP";
                break;
            case 25:
                palettesName.text = "CobChamp";
                break;
            case 26:
                palettesName.text = "Lo-Fi";
                break;
            case 27:
                palettesName.text = "High-New";
                break;
            case 28:
                palettesName.text = "Elesh";
                break;
            case 29:
                palettesName.text = "Pacifica";
                break;
            case 30:
                palettesName.text = "Sunset";
                break;
            case 31:
                palettesName.text = "Flat Earth";
                break;
            case 32:
                palettesName.text = "Years";
                break;
            case 33:
                palettesName.text = "Verduous";
                break;
        }

        // Shows the browsed palette on the preview sprite whether or not it is unlocked.
        playerPalette.SetPaletteIndex(browsePalette);

        // An owned palette gets both buttons greyed and labelled "UNLOCKED". A locked one shows
        // its prices, 0.99 and 500, centred in the middle.
        if (Data.data.palettes.Contains(browsePalette))
        {
            paletteMoney.GetComponentInChildren<Text>().text = "UNLOCKED";
            paletteMoney.GetComponentInChildren<Text>().alignment = TextAnchor.UpperCenter;
            // Equal RGB channels near 0.45 give the mid-grey tint that marks a button as
            // unavailable.
            paletteMoney.image.color = new Color(0.44705883f, 0.44705883f, 0.44705883f, 1);
            paletteBits.GetComponentInChildren<Text>().text = "UNLOCKED";
            paletteBits.GetComponentInChildren<Text>().alignment = TextAnchor.UpperCenter;
            paletteBits.image.color = new Color(0.44705883f, 0.44705883f, 0.44705883f, 1);
        }
        else
        {
            paletteMoney.GetComponentInChildren<Text>().text = "0.99";
            paletteMoney.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleCenter;
            paletteMoney.image.color = Color.white;
            paletteBits.GetComponentInChildren<Text>().text = "500";
            paletteBits.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleCenter;

            // The bits button is greyed when the balance cannot cover the 500 price and is white
            // otherwise. The money button stays white while the palette is locked.
            if (Data.data.bits < 500)
            {
                paletteBits.image.color = new Color(0.44705883f, 0.44705883f, 0.44705883f, 1);
            }
            else
            {
                paletteBits.image.color = Color.white;
            }
        }
    }

    /// <summary>
    /// With "Bits" the palette is added only when the balance is at least 500; with 499, for
    /// example, the method returns and nothing is added. With "Cash" it is added without any
    /// balance check, and any other string changes nothing. This parameter hides the payment field
    /// of the same name.
    /// </summary>
    public void PurchasePalette(string payment)
    {
        if (payment == "Bits")
        {
            if (Data.data.bits >= 500)
            {
                Data.data.palettes.Add(browsePalette);
            }
            else
            {
                return;
            }
        }

        if (payment == "Cash")
        {
            Data.data.palettes.Add(browsePalette);
        }
    }
}

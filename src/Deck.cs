/*
 * Runs a deck editor screen. It keeps the current deck as card indices, one entry per copy, plus a
 * list of hexes, and shows them five cards or three hexes per page in fixed slot objects, writing
 * each change back through Data.data and Save. DisplayDeck and DisplayHexes rebuild a page from
 * the saved lists: they collapse repeats into tempDeck or tempHexes, then pass the page number to
 * MakeDeckCard or MakeDeckHex, which trim those lists and fill the slots. Removal, paging, sorting
 * and deletion each blank the slots, save and call the display method again. DeckSwitch stores the
 * deck being left into one of nine numbered save slots and loads its neighbour. The page index
 * deckButton is shared by the card and hex views, and gameSearch blocks removal and deck
 * switching.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Awake fills every reference by scene object name through GameObject.Find. A name that doesn't
/// match returns null, and the GetComponent call on it then throws, so the scene names and the
/// strings here must agree exactly.
/// </summary>
public class Deck : MonoBehaviour {

	/// <summary>
	/// Five card slots and three hex slots. MakeDeckCard and MakeDeckHex add Card or Hex components
	/// to these objects, and RemoveCard and RemoveHex check for those components before removing
	/// anything.
	/// </summary>
	public GameObject deckSlot1, deckSlot2, deckSlot3, deckSlot4, deckSlot5, hexSlot1, hexSlot2, hexSlot3;
    /// <summary>
    /// Icon images inside the slots. Every clearing routine draws the Locked sprite on the card
    /// icons and the Blank sprite on the hex icons.
    /// </summary>
    public Image slot1Icon, slot2Icon, slot3Icon, slot4Icon, slot5Icon, hex1Icon, hex2Icon, hex3Icon;
    /// <summary>
    /// Cost and name labels inside each hex slot, matched by child object name in Awake. Hex slots
    /// have no quantity label.
    /// </summary>
    public Text Hex1Cost, Hex2Cost, Hex3Cost, Hex1Name, Hex2Name, Hex3Name;
    /// <summary>
    /// Per-slot labels found in Awake by child object name, plus the count label that Update
    /// rewrites each frame and the deck number label, whose colour shows whether the deck has
    /// reached 40 cards.
    /// </summary>
    public Text slot1Fuel, slot2Fuel, slot3Fuel, slot4Fuel, slot5Fuel, slot1Name, slot2Name, slot3Name, slot4Name, slot5Name, slot1Quantity, slot2Quantity, slot3Quantity, slot4Quantity, slot5Quantity, cardCount, deckNumberText;
    /// <summary>
    /// deck holds saved card indices with one entry per copy. tempDeck holds the same indices
    /// without repeats and is cut down by MakeDeckCard to the current page, so tempDeck[i] is the
    /// card shown in slot i+1. hexes and tempHexes follow the same pattern for hexes.
    /// </summary>
    public List<int> deck, hexes, tempDeck, tempHexes;
    /// <summary>
    /// cardDeck holds one Card component per copy in deck, all added to this object; AddChecker
    /// counts it and SortBy orders it. deckCardDestroy holds the Card components placed on the slot
    /// objects for the page on screen, so the next DisplayDeck can destroy them.
    /// </summary>
    public List<Card> cardDeck, deckCardDestroy;
    /// <summary>
    /// Hex counterparts of cardDeck and deckCardDestroy, both rebuilt by DisplayHexes.
    /// </summary>
    public List<Hex> hexDeck, hexesDestroy;
    /// <summary>
    /// Sum of hexCost over hexDeck, recomputed by AddHexChecker just before it tests the
    /// three-point limit.
    /// </summary>
    public int hexPoints;
    /// <summary>
    /// Scratch Hex that AddHexChecker uses to look up a hex's cost before adding it, so it must be
    /// assigned before that method runs.
    /// </summary>
    public Hex newHex;
    /// <summary>
    /// Current archetype string. DeckTypeSwitch recognises only Aggro, Midrange and Control and
    /// turns any other value, null included, into Midrange.
    /// </summary>
    public string deckArchetype;
    public Image deckOutline;
    public Sprite aggro, midrange, control, blank;
    public Button aggroButton;
    public EventSystem eventSystem;
    public GameObject deckMessage, hexMessage;
    /// <summary>
    /// Zero-based page index shared by the card and hex views. Page n shows distinct cards 5n to
    /// 5n+4 and hexes 3n to 3n+2; for example, page 2 starts at the eleventh distinct card and the
    /// seventh hex.
    /// </summary>
    public int deckButton;
    public string cardRank, sortString;
    /// <summary>
    /// While true, RemoveCard, RemoveHex and DeckSwitch return at once without changing anything.
    /// Awake starts it as false.
    /// </summary>
    public bool gameSearch;
    /// <summary>
    /// Number of the loaded save slot, kept within 1 to 9 by DeckSwitch. Update copies it from
    /// Data.data.deckNumber every frame.
    /// </summary>
    public int deckNumber;
    public DeckEditor deckEditor;
    public Collection collection;
    /// <summary>
    /// Which panel is showing, either Deck or Hex. DeckHexSwitch sets it.
    /// </summary>
    public string deckOrHex;
    public GameObject hexEditor, deckEditorObjects;

    /// <summary>
    /// Must run before any button handler, because every handler uses the references found here.
    /// Saved data is loaded before the deck list and deck number are read, and slot 1 is the
    /// fallback when no number has been stored.
    /// </summary>
    void Awake () {

        deckOrHex = "Deck";

        hexPoints = 0;

        hexEditor = GameObject.Find("Hex Editor");
        deckEditorObjects = GameObject.Find("Deck Editor Objects");

    	deckSlot1 = GameObject.Find("Deck Slot 1");
		deckSlot2 = GameObject.Find("Deck Slot 2");
		deckSlot3 = GameObject.Find("Deck Slot 3");
		deckSlot4 = GameObject.Find("Deck Slot 4");
		deckSlot5 = GameObject.Find("Deck Slot 5");

        hexSlot1 = GameObject.Find("Hex Slot 1");
        hexSlot2 = GameObject.Find("Hex Slot 2");
        hexSlot3 = GameObject.Find("Hex Slot 3");

        // Icon images are looked up by fixed scene names rather than through the slot objects.
        slot1Icon = GameObject.Find("CardImage1").GetComponent<Image>();
        slot2Icon = GameObject.Find("CardImage2").GetComponent<Image>();
        slot3Icon = GameObject.Find("CardImage3").GetComponent<Image>();
        slot4Icon = GameObject.Find("CardImage4").GetComponent<Image>();
        slot5Icon = GameObject.Find("CardImage5").GetComponent<Image>();

        hex1Icon = GameObject.Find("HexImage1").GetComponent<Image>();
        hex2Icon = GameObject.Find("HexImage2").GetComponent<Image>();
        hex3Icon = GameObject.Find("HexImage3").GetComponent<Image>();


		// Labels are told apart by child object name. A child with none of these three names is
		// ignored, and a missing name leaves its field null until the first call that writes to
		// it.
		foreach(Text text in deckSlot1.GetComponentsInChildren<Text>()){
			if(text.gameObject.name == "FuelCost")
				slot1Fuel = text; //Holds the cost in the card
			if(text.gameObject.name == "Quantity")
				slot1Quantity = text; //Holds the card quantity
			if(text.gameObject.name == "CardName")
				slot1Name = text; //Holds the name of the card
        }

		foreach(Text text in deckSlot2.GetComponentsInChildren<Text>()){
			if(text.gameObject.name == "FuelCost")
				slot2Fuel = text;
			if(text.gameObject.name == "Quantity")
				slot2Quantity = text;
			if(text.gameObject.name == "CardName")
				slot2Name = text;
        }

		foreach(Text text in deckSlot3.GetComponentsInChildren<Text>()){
			if(text.gameObject.name == "FuelCost")
				slot3Fuel = text;
			if(text.gameObject.name == "Quantity")
				slot3Quantity = text;
			if(text.gameObject.name == "CardName")
				slot3Name = text;
        }

		foreach(Text text in deckSlot4.GetComponentsInChildren<Text>()){
			if(text.gameObject.name == "FuelCost")
				slot4Fuel = text;
			if(text.gameObject.name == "Quantity")
				slot4Quantity = text;
			if(text.gameObject.name == "CardName")
				slot4Name = text;
        }

		foreach(Text text in deckSlot5.GetComponentsInChildren<Text>()){
			if(text.gameObject.name == "FuelCost")
				slot5Fuel = text;
			if(text.gameObject.name == "Quantity")
				slot5Quantity = text;
			if(text.gameObject.name == "CardName")
				slot5Name = text;

        }

        // Hex slots carry only a cost label and a name label.
        foreach(Text text in hexSlot1.GetComponentsInChildren<Text>()){
            if(text.gameObject.name == "HexCost")
                Hex1Cost = text; //Holds the cost of the hex
            if(text.gameObject.name == "HexName")
                Hex1Name = text; //Holds the name of the hex
        }

        foreach(Text text in hexSlot2.GetComponentsInChildren<Text>()){
            if(text.gameObject.name == "HexCost")
                Hex2Cost = text;
            if(text.gameObject.name == "HexName")
                Hex2Name = text;
        }

         foreach(Text text in hexSlot3.GetComponentsInChildren<Text>()){
            if(text.gameObject.name == "HexCost")
                Hex3Cost = text;
            if(text.gameObject.name == "HexName")
                Hex3Name = text;
        }

        cardCount = GameObject.Find("CardCount").GetComponent<Text>();

        deckEditor = GameObject.Find("Deck Editor").GetComponent<DeckEditor>();

        deckNumberText = GameObject.Find("DeckNumberText").GetComponent<Text>();

    	aggroButton = GameObject.Find("AggroButton").GetComponent<Button>();

		eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();

        deckOutline = GameObject.Find("DeckOutline").GetComponent<Image>();

        // The collection is redrawn after each deck or hex display, so it must be found here
        // before DisplayDeck or DisplayHexes can run.
        collection = GameObject.Find("Collection").GetComponent<Collection>();

        deckMessage = GameObject.Find("Deck Message");
        hexMessage = GameObject.Find("Hex Message");

        gameSearch = false;
        // Load runs before deckList and deckNumber are read below, so both reflect the last Save.
        Data.data.Load();

        //if a deck is saved, the deckList is loaded so that it persists between scene loads
        if(Data.data.deckList != null)
            deck = Data.data.deckList;

        //if no decklist is saved, it is made
        if(deck == null)
        {
            deck = new List<int>();
            deck.Add(1);
            deck.Clear();
        }

        deckCardDestroy = new List<Card>();

        deckButton = 0;

        // A stored deck number of 0 means no slot was chosen yet, so slot 1 is used and the hex
        // number is set to match. Only the local deckNumber changes here, not
        // Data.data.deckNumber, and Update reads that value every frame, so the label set below
        // holds only until then.
        deckNumber = Data.data.deckNumber;
        
        if(deckNumber == 0){
            deckNumber = 1;
            Data.data.hexNumber = 1;
        }

        // Also covers a saved deck number that is non-zero while the hex number is still 0.
        if(Data.data.hexNumber == 0)
            Data.data.hexNumber = 1;

        deckNumberText.text = "Deck " + deckNumber.ToString();

        // 40 is the threshold for the label colour. At 40 or more it turns white; below 40 it
        // takes the colour set here, which DisplayDeck and DeckSwitch repeat.
        if(deck.Count >= 40)
            deckNumberText.color = Color.white;
        else
            deckNumberText.color = new Color(251f / 255f, 103f / 255f, 103f / 255f, 255f / 255f);
    }

	/// <summary>
	/// Runs every frame. The count label shows total copies, not distinct cards, so 37 entries in
	/// deck gives 37/40. An empty deck always returns to page 0, so the next paging starts from the
	/// first page.
	/// </summary>
	void Update () {
		cardCount.text = deck.Count.ToString() + "/40";

        if(deck.Count == 0)
            deckButton = 0;

        deckNumber = Data.data.deckNumber;

        deckNumberText.text = "Deck " + deckNumber.ToString();
	}

    /// <summary>
    /// Opens the delete-deck prompt. It disables the Deck Button and clears deckEditor.canClose, so
    /// the editor stays open until DeleteDeck answers. Input.GetButton is true only while Back is
    /// held during this call; in that case the prompt is dismissed at once and focus returns to the
    /// first deck slot.
    /// </summary>
    public void PromptDelete(){
        GameObject.Find("Deck Button").GetComponent<Button>().interactable = false;
        deckEditor.canClose = false;

        // The prompt shows at the origin and is parked at x=2000 when dismissed. DeleteDeck uses
        // the same two positions.
        deckMessage.transform.position = new Vector3(0, 0, 0);
        eventSystem.SetSelectedGameObject(GameObject.Find("DeckOKButton"));

        if(Input.GetButton("Back"))
        {
            deckMessage.transform.position = new Vector3(2000, 0, 0);
            GameObject.Find("Deck Button").GetComponent<Button>().interactable = true;
            eventSystem.SetSelectedGameObject(GameObject.Find("Deck Slot 1"));
            deckEditor.canClose = true;
        }
    }

    /// <summary>
    /// Same flow as PromptDelete for the hex list, using the hex prompt, its OK button and the
    /// first hex slot.
    /// </summary>
    public void PromptDeleteHex(){
        GameObject.Find("Deck Button").GetComponent<Button>().interactable = false;
        deckEditor.canClose = false;

        hexMessage.transform.position = new Vector3(0, 0, 0);
        eventSystem.SetSelectedGameObject(GameObject.Find("HexOKButton"));

        if(Input.GetButton("Back"))
        {
            hexMessage.transform.position = new Vector3(2000, 0, 0);
            GameObject.Find("Deck Button").GetComponent<Button>().interactable = true;
            eventSystem.SetSelectedGameObject(GameObject.Find("Hex Slot 1"));
            deckEditor.canClose = true;
        }
    }

    /// <summary>
    /// field names the panel being left. Deck moves the hex editor in and the deck editor objects
    /// out to x=-2000; Hex does the reverse. deckOrHex records the panel now showing, and any other
    /// string does nothing, not even the sound.
    /// </summary>
    public void DeckHexSwitch(string field){

        if(field == "Deck")
        {
            hexEditor.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, hexEditor.transform.position.y, 0);
            deckEditorObjects.GetComponent<RectTransform>().anchoredPosition = new Vector3(-2000, deckEditorObjects.transform.position.y, 0);
            FindObjectOfType<AudioManager>().Play("OptionsMenu");
            eventSystem.SetSelectedGameObject(GameObject.Find("HexButton"));
            deckOrHex = "Hex";
        }

        if(field == "Hex")
        {
            deckEditorObjects.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, deckEditorObjects.transform.position.y, 0);
            hexEditor.GetComponent<RectTransform>().anchoredPosition = new Vector3(-2000, hexEditor.transform.position.y, 0);
            FindObjectOfType<AudioManager>().Play("OptionsMenu");
            eventSystem.SetSelectedGameObject(GameObject.Find("HexButton2"));
            deckOrHex = "Deck";
        }
    }

    /// <summary>
    /// result 1 confirms deletion and 0 cancels with the deny sound. Every value closes the prompt,
    /// re-enables the Deck Button and lets the editor close again, so a value other than 0 or 1
    /// simply closes it silently.
    /// </summary>
    public void DeleteDeck(int result){

        if(result == 1){

            //Empties the saved deck
            deck.Clear();
            // The cleared list is stored and saved before the redraw, because DisplayDeck reads
            // the deck back from Data.data.deckList.
            Data.data.deckList = deck;
            Data.data.Save();

            //Changes visual display of deck
            slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");

            // Empty-slot tint. MakeDeckCard sets the tint to white only on the slots it fills, so
            // each clearing routine resets all five.
            deckSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot4.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot5.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

            // Three spaces overwrite each label, so no value from the previous card stays visible.
            slot1Fuel.text = "   ";
            slot2Fuel.text = "   ";
            slot3Fuel.text = "   ";
            slot4Fuel.text = "   ";
            slot5Fuel.text = "   ";

            slot1Name.text = "   ";
            slot2Name.text = "   ";
            slot3Name.text = "   ";
            slot4Name.text = "   ";
            slot5Name.text = "   ";

            slot1Quantity.text = "   ";
            slot2Quantity.text = "   ";
            slot3Quantity.text = "   ";
            slot4Quantity.text = "   ";
            slot5Quantity.text = "   ";

            // With the deck empty, DisplayDeck fills no slots. The collection is then redrawn on
            // its own current page.
            DisplayDeck(deckButton);
            collection.DisplayCollection(collection.collectionButton);

            eventSystem.SetSelectedGameObject(GameObject.Find("Deck Slot 1"));
            FindObjectOfType<AudioManager>().Play("MenuConfirm");
        }

        // These steps run for every result, so the prompt always closes and focus returns to the
        // first deck slot.
        GameObject.Find("Deck Button").GetComponent<Button>().interactable = true;
        deckMessage.transform.position = new Vector3(2000, 0, 0);
        eventSystem.SetSelectedGameObject(GameObject.Find("Deck Slot 1"));
        deckEditor.canClose = true;

        if(result == 0)
            FindObjectOfType<AudioManager>().Play("MenuDeny");
    }

    /// <summary>
    /// Mirrors DeleteDeck for the hex list: result 1 confirms, 0 cancels with the deny sound, and
    /// every value closes the prompt.
    /// </summary>
    public void DeleteHexes(int result){

        if(result == 1){

            //Empties the saved hexes
            hexes.Clear();
            // Saved before the redraw, because DisplayHexes reloads hexes from Data.data.hexList.
            Data.data.hexList = hexes;
            Data.data.Save();

            //Changes visual display of hexes
            hex1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
            hex2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
            hex3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");

            hexSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            hexSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            hexSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

            Hex1Cost.text = "   ";
            Hex2Cost.text = "   ";
            Hex3Cost.text = "   ";

            Hex1Name.text = "   ";
            Hex2Name.text = "   ";
            Hex3Name.text = "   ";

            // deckButton, the shared page index, also picks the hex page here.
            DisplayHexes(deckButton);
            collection.DisplayHexCollection(collection.hexCollectionButton);

            eventSystem.SetSelectedGameObject(GameObject.Find("Hex Slot 1"));
            FindObjectOfType<AudioManager>().Play("MenuConfirm");
        }

        GameObject.Find("Deck Button").GetComponent<Button>().interactable = true;
        hexMessage.transform.position = new Vector3(2000, 0, 0);
        eventSystem.SetSelectedGameObject(GameObject.Find("Hex Slot 1"));
        deckEditor.canClose = true;

        if(result == 0)
            FindObjectOfType<AudioManager>().Play("MenuDeny");
    }

    /// <summary>
    /// slotNumber is the slot on screen, 1 to 5. A slot with no Card component counts as empty and
    /// the call returns. A number outside 1 to 5 passes the switch untested and goes straight to
    /// the index below. Only one copy is removed, because List.Remove drops the first match.
    /// </summary>
    public void RemoveCard(int slotNumber)
    {
        if(gameSearch)
            return;

    	switch(slotNumber)
    	{
    		case 1:
                if(GameObject.Find("Deck Slot 1").GetComponent<Card>() == null)
                    return;
    			break;
    		case 2:
                if(GameObject.Find("Deck Slot 2").GetComponent<Card>() == null)
                    return;
    			break;
    		case 3:
                if(GameObject.Find("Deck Slot 3").GetComponent<Card>() == null)
                    return;
    			break;
    		case 4:
                if(GameObject.Find("Deck Slot 4").GetComponent<Card>() == null)
                    return;
    			break;
    		case 5:
                if(GameObject.Find("Deck Slot 5").GetComponent<Card>() == null)
                    return;
    			break;
    	}

        FindObjectOfType<AudioManager>().Play("MenuConfirm");
		
        // MakeDeckCard has cut tempDeck to the current page, so slotNumber-1 is the card shown in
        // that slot. Example: on page 1 of 12 distinct cards, tempDeck holds distinct cards 6 to
        // 12, and slot 2 maps to the seventh distinct card.
        int removable = tempDeck[slotNumber - 1];
		Debug.Log(removable);
		deck.Remove(removable);

		// Saved before the redraw, because DisplayDeck reloads deck from Data.data.deckList.
		Data.data.deckList = deck;
		Data.data.Save();

        // Steps back a page when the current page no longer starts within the distinct cards.
        // Example: with six distinct cards on page 1, removing the last copy of the sixth leaves
        // five; 1*5 >= 5, so the view returns to page 0. The clamp below stops the index going
        // negative when the deck becomes empty.
        if(deckButton * 5 >= new HashSet<int>(deck).Count)
            deckButton--;
        if(deckButton < 0)
            deckButton = 0;

        //Empties the slot when removed
        slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");

        // All five slots are blanked because the page may now hold fewer cards, and DisplayDeck
        // writes only the slots it fills.
        deckSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot4.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot5.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

        slot1Fuel.text = "   ";
        slot2Fuel.text = "   ";
        slot3Fuel.text = "   ";
        slot4Fuel.text = "   ";
        slot5Fuel.text = "   ";

        slot1Name.text = "   ";
        slot2Name.text = "   ";
        slot3Name.text = "   ";
        slot4Name.text = "   ";
        slot5Name.text = "   ";

        slot1Quantity.text = "   ";
        slot2Quantity.text = "   ";
        slot3Quantity.text = "   ";
        slot4Quantity.text = "   ";
        slot5Quantity.text = "   ";

        DisplayDeck(deckButton);
     }

    /// <summary>
    /// Hex version of RemoveCard. A slot with no Hex component counts as empty, and only the first
    /// matching entry in hexes is removed. Unlike RemoveCard, it never moves the page index back.
    /// </summary>
    public void RemoveHex(int slotNumber)
    {
        if(gameSearch)
            return;

        switch(slotNumber)
        {
            case 1:
                if(GameObject.Find("Hex Slot 1").GetComponent<Hex>() == null)
                    return;
                break;
            case 2:
                if(GameObject.Find("Hex Slot 2").GetComponent<Hex>() == null)
                    return;
                break;
            case 3:
                if(GameObject.Find("Hex Slot 3").GetComponent<Hex>() == null)
                    return;
                break;
            case 4:
                if(GameObject.Find("Hex Slot 4").GetComponent<Hex>() == null)
                    return;
                break;
            case 5:
                if(GameObject.Find("Hex Slot 5").GetComponent<Hex>() == null)
                    return;
                break;
        }

        FindObjectOfType<AudioManager>().Play("MenuConfirm");
        
        // MakeDeckHex has cut tempHexes to the current page, so slotNumber-1 indexes the hex shown
        // in that slot.
        int removable = tempHexes[slotNumber - 1];
        Debug.Log(removable);
        hexes.Remove(removable);

        Data.data.hexList = hexes;
        Data.data.Save();

        //Empties the slot when removed
        hex1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        hex2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        hex3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");

        // All three hex slots are blanked first, because DisplayHexes writes only the slots it
        // fills.
        hexSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        hexSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        hexSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

        Hex1Cost.text = "   ";
        Hex2Cost.text = "   ";
        Hex3Cost.text = "   ";

        Hex1Name.text = "   ";
        Hex2Name.text = "   ";
        Hex3Name.text = "   ";

        DisplayHexes(deckButton);
     }

    /// <summary>
    /// Moves back one page, stopping at page 0, then saves the deck, blanks the slots and redraws.
    /// </summary>
    public void DeckButtonUp()
    {
        deckButton = deckButton - 1;

        if(deckButton < 0)
            deckButton = 0;

        FindObjectOfType<AudioManager>().Play("OptionsMenu");

        Data.data.deckList = deck;
        Data.data.Save();
        // tempDeck is emptied here; DisplayDeck rebuilds it in full before cutting it to the new
        // page.
        tempDeck.Clear();

        //Empties the slots before the next page is shown
        slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");

        deckSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot4.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot5.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

        slot1Fuel.text = "   ";
        slot2Fuel.text = "   ";
        slot3Fuel.text = "   ";
        slot4Fuel.text = "   ";
        slot5Fuel.text = "   ";

        slot1Name.text = "   ";
        slot2Name.text = "   ";
        slot3Name.text = "   ";
        slot4Name.text = "   ";
        slot5Name.text = "   ";

        slot1Quantity.text = "   ";
        slot2Quantity.text = "   ";
        slot3Quantity.text = "   ";
        slot4Quantity.text = "   ";
        slot5Quantity.text = "   ";

        DisplayDeck(deckButton);
    }

    /// <summary>
    /// Moves forward one page only when more cards remain. At this point tempDeck still holds the
    /// current page and every page after it, so more than five entries means a next page exists.
    /// Example: with 12 distinct cards, page 0 holds 12, so the page becomes 1; page 1 holds 7, so
    /// it becomes 2; page 2 holds 2, so it stays.
    /// </summary>
    public void DeckButtonDown()
    {
        if(tempDeck.Count <= 5)
            deckButton = deckButton;
        else
			deckButton = deckButton + 1;

        // Saving before the redraw keeps Data.data.deckList in step with deck, which DisplayDeck
        // reads.
        Data.data.deckList = deck;
        FindObjectOfType<AudioManager>().Play("OptionsMenu");
        Data.data.Save();
        tempDeck.Clear();


        //Empties the slots before the next page is shown
        slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");

        deckSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot4.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot5.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

        slot1Fuel.text = "   ";
        slot2Fuel.text = "   ";
        slot3Fuel.text = "   ";
        slot4Fuel.text = "   ";
        slot5Fuel.text = "   ";

        slot1Name.text = "   ";
        slot2Name.text = "   ";
        slot3Name.text = "   ";
        slot4Name.text = "   ";
        slot5Name.text = "   ";

        slot1Quantity.text = "   ";
        slot2Quantity.text = "   ";
        slot3Quantity.text = "   ";
        slot4Quantity.text = "   ";
        slot5Quantity.text = "   ";

        DisplayDeck(deckButton);
    }
    


	/// <summary>
	/// Rebuilds the card view from the saved list. It reloads deck and the archetype, collapses
	/// repeats into tempDeck, replaces every Card component, fills the page given by button, then
	/// refreshes the collection and the label colour.
	/// </summary>
	public void DisplayDeck(int button){

        // Data.data.deckList is read as the source here, so callers store and save deck there
        // before calling.
        deck = Data.data.deckList;
        deckArchetype = Data.data.deckType;
		// Shows the archetype read from Data.data.deckType without changing it.
		DeckTypeSwitch(false);


        tempDeck.Clear();

        //Makes a copy of the saved deck without duplicates
        foreach (int cardIndex in deck)
        {
            // Keeps first-seen order. Example: a deck of 4,4,7,4,2 gives a tempDeck of 4,7,2, so
            // slot order follows the saved order.
            if(!tempDeck.Contains(cardIndex))
                tempDeck.Add(cardIndex);
        }

        // Card components that the last MakeDeckCard left on the slot objects are destroyed before
        // new ones are added.
        foreach(Card personalCard in deckCardDestroy)
        {
            DestroyObject(personalCard);
        }

        // The per-copy Card components on this object are replaced too, so cardDeck matches the
        // reloaded deck entry for entry.
        foreach(Card card in cardDeck)
        {
            DestroyObject(card);
        }

        cardDeck.Clear();

        //Adds card to the deck
        foreach (int cardIndex in deck)
        {
            // One component per copy, so a card held three times appears three times in cardDeck.
            // AddChecker's copy limit relies on this.
            Card addCard = gameObject.AddComponent<Card>();
            addCard.CardIndex(cardIndex);
            cardDeck.Add(addCard);
        }

		// MakeDeckCard cuts 5*button entries from tempDeck, so button must point at an existing
		// page.
		MakeDeckCard(button);
		DeckTypeSwitch(false);

        collection.DisplayCollection(collection.collectionButton);

        if(deck.Count >= 40)
            deckNumberText.color = Color.white;
        else
            deckNumberText.color = new Color(251f/255f, 103f/255f, 103f/255f, 255f/255f);
	}

    /// <summary>
    /// Hex counterpart of DisplayDeck. It reloads hexes from Data.data.hexList and draws page
    /// button three hexes at a time, but sets neither the archetype nor the label colour.
    /// </summary>
    public void DisplayHexes(int button){

        hexes = Data.data.hexList;


        tempHexes.Clear();

        //Makes a copy of the saved hexes without duplicates
        foreach (int hex in hexes)
        {
            // Repeats collapse in first-seen order, so slot positions follow the saved order.
            if(!tempHexes.Contains(hex))
                tempHexes.Add(hex);
        }

        foreach(Hex personalHex in hexesDestroy)
        {
            DestroyObject(personalHex);
        }

        foreach(Hex hex in hexDeck)
        {
            DestroyObject(hex);
        }

        hexDeck.Clear();

        //Adds hex to the deck
        foreach (int hexIndex in hexes)
        {
            // One Hex component per saved entry. AddHexChecker checks duplicates and sums hexCost
            // over this list.
            Hex addHex = gameObject.AddComponent<Hex>();
            addHex.HexIndex(hexIndex);
            hexDeck.Add(addHex);
        }

        MakeDeckHex(button);

        collection.DisplayHexCollection(collection.hexCollectionButton);
    }

    //Displays cards in the deck -- 5 are present at one time
    public void MakeDeckCard(int buttonPress){
        // Only components added during this call are tracked, because DisplayDeck has just
        // destroyed the previous ones.
        deckCardDestroy.Clear();

        //Removes display list to show five at a time
        if(tempDeck.Count > 5 && buttonPress != 0)
            tempDeck.RemoveRange(0, 5 * buttonPress);

        // After the cut above, tempDeck starts with the first card of the page. Example: 12
        // distinct cards on page 2 drop the first 10, leaving 2 to fill slots 1 and 2. With five
        // or fewer distinct cards nothing is cut and the first page shows. RemoveRange throws if
        // 5*buttonPress exceeds the count.
        int slot = 0;
    	// Slots fill in order. A sixth entry reaches the final else and ends the method, so at
    	// most five slots change.
    	foreach (int cardIndex in tempDeck)
    	{
            if(slot == 0){
                // A slot button is enabled only when it receives a card.
                deckSlot1.GetComponent<Button>().interactable = true;

    			// The new Card component on the slot object is what RemoveCard looks for. The
    			// icon, fuel cost and name are read right after CardIndex, so that call must have
    			// filled them.
    			Card card1 = deckSlot1.AddComponent<Card>();
                card1.cardIndex = cardIndex;
    			card1.CardIndex(cardIndex);

    			slot1Icon.overrideSprite = card1.cardIcon;
    			deckSlot1.GetComponent<Image>().color = Color.white;

    			slot1Fuel.text = card1.fuelCost.ToString();
    			slot1Name.text = card1.cardName;

                // Counts copies in the full deck, not in tempDeck. The label is rewritten on each
                // match and ends on the total; three copies write 1, 2, then 3.
                int quantity = 0;
                foreach (int i in deck)
                {
                    if(i == card1.cardIndex)
                    {
                        quantity++;
                        slot1Quantity.text = quantity.ToString(); 
                    }
                }
                deckCardDestroy.Add(card1);
                slot++;
    		}
    		else if(slot == 1){
                // Slots 2 to 5 repeat the slot 1 steps with their own objects and labels.
                deckSlot2.GetComponent<Button>().interactable = true;

    			Card card2 = deckSlot2.AddComponent<Card>();
                card2.cardIndex = cardIndex;
    			card2.CardIndex(cardIndex);

    			slot2Icon.overrideSprite = card2.cardIcon;
    			deckSlot2.GetComponent<Image>().color = Color.white;

    			slot2Fuel.text = card2.fuelCost.ToString();
    			slot2Name.text = card2.cardName;

                int quantity = 0;
                foreach (int i in deck)
                {
                    if(i == card2.cardIndex)
                    {
                        quantity++;
                        slot2Quantity.text = quantity.ToString(); 
                    }
                }
                deckCardDestroy.Add(card2);
                slot++;
    		}
    		else if(slot == 2){
                deckSlot3.GetComponent<Button>().interactable = true;

    			Card card3 = deckSlot3.AddComponent<Card>();
                card3.cardIndex = cardIndex;
    			card3.CardIndex(cardIndex);

    			slot3Icon.overrideSprite = card3.cardIcon;
    			deckSlot3.GetComponent<Image>().color = Color.white;

    			slot3Fuel.text = card3.fuelCost.ToString();
    			slot3Name.text = card3.cardName;

                int quantity = 0;
                foreach (int i in deck)
                {
                    if(i == card3.cardIndex)
                    {
                        quantity++;
                        slot3Quantity.text = quantity.ToString(); 
                    }
                }
                deckCardDestroy.Add(card3);
                slot++;
    		}
    		else if(slot == 3){
                deckSlot4.GetComponent<Button>().interactable = true;

    			Card card4 = deckSlot4.AddComponent<Card>();
                card4.cardIndex = cardIndex;
    			card4.CardIndex(cardIndex);

    			slot4Icon.overrideSprite = card4.cardIcon;
    			deckSlot4.GetComponent<Image>().color = Color.white;

    			slot4Fuel.text = card4.fuelCost.ToString();
    			slot4Name.text = card4.cardName;

                int quantity = 0;
                foreach (int i in deck)
                {
                    if(i == card4.cardIndex)
                    {
                        quantity++;
                        slot4Quantity.text = quantity.ToString(); 
                    }
                }
                deckCardDestroy.Add(card4);
                slot++;
    		}
    		else if(slot == 4){
                deckSlot5.GetComponent<Button>().interactable = true;

    			Card card5 = deckSlot5.AddComponent<Card>();
                card5.cardIndex = cardIndex;
    			card5.CardIndex(cardIndex);

    			slot5Icon.overrideSprite = card5.cardIcon;
    			deckSlot5.GetComponent<Image>().color = Color.white;

    			slot5Fuel.text = card5.fuelCost.ToString();
    			slot5Name.text = card5.cardName;

                int quantity = 0;
                foreach (int i in deck)
                {
                    if(i == card5.cardIndex)
                    {
                        quantity++;
                        slot5Quantity.text = quantity.ToString(); 
                    }
                }
                deckCardDestroy.Add(card5);
                slot++;
    		}
            else 
                return;
    	}
    }

    //Displays hexes in the deck -- 3 are present at one time
    public void MakeDeckHex(int buttonPress){
        // Same paging as MakeDeckCard, three per page. Example: five hexes on page 1 drop the
        // first three and show two. With three or fewer hexes nothing is cut, and RemoveRange
        // throws if 3*buttonPress exceeds the count.
        hexesDestroy.Clear();

        //Removes display list to show three at a time
        if(tempHexes.Count > 3 && buttonPress != 0)
            tempHexes.RemoveRange(0, 3 * buttonPress);

        int slot = 0;
        // A fourth entry reaches the final else and ends the method, so at most three hex slots
        // are written.
        foreach (int hexIndex in tempHexes)
        {
            if(slot == 0){
                hexSlot1.GetComponent<Button>().interactable = true;

                // The Hex component marks the slot as filled for RemoveHex. The icon, cost and
                // name are read from it right after HexIndex.
                Hex hex1 = hexSlot1.AddComponent<Hex>();
                hex1.hexIndex = hexIndex;
                hex1.HexIndex(hexIndex);

                hex1Icon.overrideSprite = hex1.hexIcon;
                hexSlot1.GetComponent<Image>().color = Color.white;

                Hex1Cost.text = hex1.hexCost.ToString();
                Hex1Name.text = hex1.hexName;

                hexesDestroy.Add(hex1);
                slot++;
            }
            else if(slot == 1){
                hexSlot2.GetComponent<Button>().interactable = true;

                Hex hex2 = hexSlot2.AddComponent<Hex>();
                hex2.hexIndex = hexIndex;
                hex2.HexIndex(hexIndex);

                hex2Icon.overrideSprite = hex2.hexIcon;
                hexSlot2.GetComponent<Image>().color = Color.white;

                Hex2Cost.text = hex2.hexCost.ToString();
                Hex2Name.text = hex2.hexName;

                hexesDestroy.Add(hex2);
                slot++;
            }
            else if(slot == 2){
                hexSlot3.GetComponent<Button>().interactable = true;

                Hex hex3 = hexSlot3.AddComponent<Hex>();
                hex3.hexIndex = hexIndex;
                hex3.HexIndex(hexIndex);

                hex3Icon.overrideSprite = hex3.hexIcon;
                hexSlot3.GetComponent<Image>().color = Color.white;

                Hex3Cost.text = hex3.hexCost.ToString();
                Hex3Name.text = hex3.hexName;

                hexesDestroy.Add(hex3);
                slot++;
            }
            else 
                return;
        }
    }

    //Saves the deck and clears its display
    public void CloseDeck(){
        // deck is stored in deckList before the blanking. DeckSwitch relies on this: it loads the
        // new deck into deck and calls this method, so DisplayDeck then reads that deck back.
        Data.data.deckList = deck;
        Data.data.Save();
        tempDeck.Clear();
        // Resets to the first page, so the next DisplayDeck starts there.
        deckButton = 0;
        //Empties the slots
        slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
        slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");

        deckSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot4.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        deckSlot5.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

        slot1Fuel.text = "   ";
        slot2Fuel.text = "   ";
        slot3Fuel.text = "   ";
        slot4Fuel.text = "   ";
        slot5Fuel.text = "   ";

        slot1Name.text = "   ";
        slot2Name.text = "   ";
        slot3Name.text = "   ";
        slot4Name.text = "   ";
        slot5Name.text = "   ";

        slot1Quantity.text = "   ";
        slot2Quantity.text = "   ";
        slot3Quantity.text = "   ";
        slot4Quantity.text = "   ";
        slot5Quantity.text = "   ";
    }

    //Closes hexes
    public void CloseHexes(){
        // Stores and saves hexes, then blanks all three hex slots.
        Data.data.hexList = hexes;
        Data.data.Save();
        tempHexes.Clear();
        // Resets the page index shared with the card view, so the card list also returns to page 0
        // on its next draw.
        deckButton = 0;
        //Empties the slots
        hex1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        hex2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        hex3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");

        hexSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        hexSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        hexSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

        Hex1Cost.text = "   ";
        Hex2Cost.text = "   ";
        Hex3Cost.text = "   ";

        Hex1Name.text = "   ";
        Hex2Name.text = "   ";
        Hex3Name.text = "   ";
    }

    //Limits how many copies of a card can be added to the deck
    public void AddChecker(int cardToAdd){
    	// count starts at 1 for the copy being added and rises for each copy already in cardDeck.
    	// Example: three copies make it 4 and the card is added; four copies make it 5 and it is
    	// refused. cardDeck must be current, so DisplayDeck has to run after every change to deck.
    	int count = 1;
		foreach(Card card in cardDeck)
		{
			if(cardToAdd == card.cardIndex)
			{
				// cardRank ends as the rank of the last matching copy. For a card not yet held, it
				// keeps its previous value.
				cardRank = card.rank;
				count++;
			}
		}

		//No more than four copies of a card are allowed
		if(count > 4)
			return;
		
		// Only the in-memory list changes; the caller handles saving and redrawing.
		deck.Add(cardToAdd);
    }

    /// <summary>
    /// Refuses a hex already in hexDeck, refuses 1 with 2 and 3 with 4 in either order, and refuses
    /// any hex that would bring the total cost above 3. An accepted hex goes into hexes with no
    /// save or redraw, so hexDeck must be current through DisplayHexes.
    /// </summary>
    public void AddHexChecker(int hexToAdd){

        foreach (Hex hex in hexDeck)
        {
            if(hexToAdd == hex.hexIndex)
            {
                return;
            }

            // Hexes 1 and 2 form a pair, as do 3 and 4, and only one of each pair may be held.
            if(hexToAdd == 1)
            {
                if(hex.hexIndex == 2)
                    return;
            }
            else if(hexToAdd == 2)
            {
                if(hex.hexIndex == 1)
                    return;
            }
            else if(hexToAdd == 3)
            {
                if(hex.hexIndex == 4)
                    return;
            }
            else if(hexToAdd == 4)
            {
                if(hex.hexIndex == 3)
                    return;
            }
        }

        // Total cost of the hexes already held. On an early return above, hexPoints keeps its
        // previous value.
        hexPoints = 0;
        foreach (Hex hexPoint in hexDeck)
        {
            hexPoints = hexPoints + hexPoint.hexCost;
        }

        // newHex is loaded for hexToAdd to learn its cost. Example: held costs 1 and 1 give 2; a
        // new hex costing 1 reaches 3 and is added, while one costing 2 reaches 4 and is refused.
        newHex.HexIndex(hexToAdd);

        if(hexPoints + newHex.hexCost > 3)
            return;

        hexes.Add(hexToAdd);
    }

    /// <summary>
    /// Orders the deck by the given key, writes the sorted order back to deck, saves it and redraws
    /// the current page.
    /// </summary>
    public void SortBy(string sort)
    {
            FindObjectOfType<AudioManager>().Play("OptionsMenu");
            sortString = sort;

            Debug.Log("Sorting");
            // List.Sort with no comparer orders by Card's own default comparison. mode is written
            // to every element first, so that comparison sees the key passed in.
            foreach (Card card in cardDeck)
            {
                card.mode = sort;
            }

            cardDeck.Sort();
            // deck is rebuilt from cardDeck in its new order. cardDeck holds one entry per copy,
            // so every card keeps its count.
            deck.Clear();

            foreach (Card card in cardDeck)
            {
                deck.Add(card.cardIndex);
            }

            Data.data.deckList = deck;
            Data.data.Save();
            tempDeck.Clear();

            //Empties the slots before the sorted deck is shown
            slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");
            slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Locked");

            deckSlot1.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot2.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot3.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot4.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
            deckSlot5.GetComponent<Image>().color = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);

            slot1Fuel.text = "   ";
            slot2Fuel.text = "   ";
            slot3Fuel.text = "   ";
            slot4Fuel.text = "   ";
            slot5Fuel.text = "   ";

            slot1Name.text = "   ";
            slot2Name.text = "   ";
            slot3Name.text = "   ";
            slot4Name.text = "   ";
            slot5Name.text = "   ";

            slot1Quantity.text = "   ";
            slot2Quantity.text = "   ";
            slot3Quantity.text = "   ";
            slot4Quantity.text = "   ";
            slot5Quantity.text = "   ";

            // DisplayDeck reloads from Data.data.deckList, which now holds the sorted order saved
            // above.
            DisplayDeck(deckButton);
    }

    /// <summary>
    /// With change true, the archetype cycles Control to Aggro to Midrange to Control and is stored
    /// in Data.data.deckType. With change false, only the button sprite and outline are redrawn for
    /// the current value.
    /// </summary>
    public void DeckTypeSwitch(bool change)
    {

		if(change)
		{
	        if(deckArchetype == "Control"){
	        	deckArchetype = "Aggro";
                Data.data.deckType = "Aggro";
	            aggroButton.image.overrideSprite = aggro;
				deckOutline.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Aggro Outline");
				FindObjectOfType<AudioManager>().Play("ArchetypeChange");
	        }
	        else if(deckArchetype == "Aggro"){
	        	deckArchetype = "Midrange";
                Data.data.deckType = "Midrange";
	            aggroButton.image.overrideSprite = midrange;
				deckOutline.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Midrange Outline");
				FindObjectOfType<AudioManager>().Play("ArchetypeChange");
	        }
	        else if(deckArchetype == "Midrange"){
	        	deckArchetype = "Control";
                Data.data.deckType = "Control";
	            aggroButton.image.overrideSprite = control;
				deckOutline.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Control Outline");
				FindObjectOfType<AudioManager>().Play("ArchetypeChange");
	        }
	        else{
                // An unrecognised value, null included, is set to Midrange and cycled once more,
                // so it lands on Control.
                deckArchetype = "Midrange";
	        	DeckTypeSwitch(true);
	        }
	    }
        else{
	        if(deckArchetype == "Aggro"){
	            aggroButton.image.overrideSprite = aggro;
				deckOutline.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Aggro Outline");
	        }
	        else if(deckArchetype == "Midrange"){
	            aggroButton.image.overrideSprite = midrange;
				deckOutline.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Midrange Outline");
	        }
	        else if(deckArchetype == "Control"){
	            aggroButton.image.overrideSprite = control;
				deckOutline.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Control Outline");
	        }
	        else{
                // Here an unrecognised value is shown as Midrange, while Data.data.deckType keeps
                // whatever it held.
                deckArchetype = "Midrange";
	        	DeckTypeSwitch(false);
	        }
	    }
    }

    /// <summary>
    /// step moves to a neighbouring save slot. The slot written back is always the new number's
    /// neighbour on the side step came from, so callers pass 1 or -1. A step of 0 matches neither
    /// inner branch, so nothing is saved or loaded.
    /// </summary>
    public void DeckSwitch(int step)
    {
        if(gameSearch)
            return;

        int tempDeckNumber = deckNumber + step;
        
        // Numbers wrap within 1 to 9: 9+1 gives 1 and 1-1 gives 9.
        if(tempDeckNumber > 9)
        {
            tempDeckNumber = 1;
            deckNumber = 1;
        }

        if(tempDeckNumber < 1)
        {
            tempDeckNumber = 9;
            deckNumber = 9;
        }

        else
            deckNumber = tempDeckNumber;

        // Every branch follows the same pattern. It writes the deck being left to its numbered
        // slot along with hexes, name and type. It stores the new number as the deck, hex and
        // taunt number and saves, then loads the new slot as the working deck. Example: going from
        // 2 to 1 with step -1 writes deck2, and going from 9 to 1 with step 1 writes deck9.
        if(deckNumber == 1)
        {
            if(step < 0)
            {
                Data.data.deck2 = deck;
                Data.data.hex2 = hexes;
                Data.data.deck2Name = Data.data.deckName;
                Data.data.deck2Type = Data.data.deckType;

                // The hex and taunt numbers follow the deck number, so all three point at the same
                // slot.
                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.Save();

                // Data.data.deckType is set before DisplayDeck, which reads the archetype from
                // there.
                deck = Data.data.deck1;
                hexes = Data.data.hex1;
                deckEditor.deckName = Data.data.deck1Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck1Type;
                deckArchetype = Data.data.deck1Type;

                // CloseDeck must run before DisplayDeck. It copies the newly loaded deck into
                // deckList, which DisplayDeck reads, and it resets the page to 0.
                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck1Name;
                // Each slot has its own palette. The Options calls apply it, along with the slot's
                // taunt, after the number is stored.
                Data.data.currentPalette = Data.data.palette1;
                deckNumberText.text = "Deck 1";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck9 = deck;
                Data.data.hex9 = hexes;
                Data.data.deck9Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck9Type = Data.data.deckType;
                Data.data.Save();

                // Load runs right after Save here, so the slot 1 fields read below come from the
                // stored data.
                Data.data.Load();

                deck = Data.data.deck1;
                hexes = Data.data.hex1;
                deckEditor.deckName = Data.data.deck1Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck1Type;
                deckArchetype = Data.data.deck1Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck1Name;
                Data.data.currentPalette = Data.data.palette1;
                deckNumberText.text = "Deck 1";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();

            }
        }
        else if(deckNumber == 2)
        {
            // Same steps as slot 1: the deck left behind is slot 3 on a backward step or slot 1 on
            // a forward one.
            if(step < 0)
            {
                Data.data.deck3 = deck;
                Data.data.hex3 = hexes;
                Data.data.deck3Name = Data.data.deckName;
                Data.data.deck3Type = Data.data.deckType;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.Save();
                Data.data.Load();

                deck = Data.data.deck2;
                hexes = Data.data.hex2;
                deckEditor.deckName = Data.data.deck2Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck2Type;
                deckArchetype = Data.data.deck2Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck2Name;
                Data.data.currentPalette = Data.data.palette2;
                deckNumberText.text = "Deck 2";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck1 = deck;
                Data.data.hex1 = hexes;
                Data.data.deck1Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck1Type = Data.data.deckType;
                Data.data.Save();
                Data.data.Load();
                deck = Data.data.deck2;
                hexes = Data.data.hex2;
                deckEditor.deckName = Data.data.deck2Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck2Type;
                deckArchetype = Data.data.deck2Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck2Name;
                Data.data.currentPalette = Data.data.palette2;
                deckNumberText.text = "Deck 2";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 3)
        {
            // The deck left behind is slot 4 on a backward step or slot 2 on a forward one.
            if(step < 0)
            {
                Data.data.deck4 = deck;
                Data.data.hex4 = hexes;
                Data.data.deck4Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck4Type = Data.data.deckType;
                Data.data.Save();
                Data.data.Load();

                deck = Data.data.deck3;
                hexes = Data.data.hex3;
                deckEditor.deckName = Data.data.deck3Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck3Type;
                deckArchetype = Data.data.deck3Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck3Name;
                Data.data.currentPalette = Data.data.palette3;
                deckNumberText.text = "Deck 3";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck2 = deck;
                Data.data.hex2 = hexes;
                Data.data.deck2Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck2Type = Data.data.deckType;
                Data.data.Save();

                Data.data.Load();
                deck = Data.data.deck3;
                hexes = Data.data.hex3;
                deckEditor.deckName = Data.data.deck3Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck3Type;
                deckArchetype = Data.data.deck3Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck3Name;
                Data.data.currentPalette = Data.data.palette3;
                deckNumberText.text = "Deck 3";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 4)
        {
            // The deck left behind is slot 5 on a backward step or slot 3 on a forward one.
            if(step < 0)
            {
                Data.data.deck5 = deck;
                Data.data.hex5 = hexes;
                Data.data.deck5Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck5Type = Data.data.deckType;
                Data.data.Save();
                Data.data.Load();

                deck = Data.data.deck4;
                hexes = Data.data.hex4;
                deckEditor.deckName = Data.data.deck4Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck4Type;
                deckArchetype = Data.data.deck4Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck4Name;
                Data.data.currentPalette = Data.data.palette4;
                deckNumberText.text = "Deck 4";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck3 = deck;
                Data.data.hex3 = hexes;
                Data.data.deck3Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck3Type = Data.data.deckType;
                Data.data.Save();
                Data.data.Load();

                deck = Data.data.deck4;
                hexes = Data.data.hex4;
                deckEditor.deckName = Data.data.deck4Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck4Type;
                deckArchetype = Data.data.deck4Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck4Name;
                Data.data.currentPalette = Data.data.palette4;
                deckNumberText.text = "Deck 4";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 5)
        {
            // The deck left behind is slot 6 on a backward step or slot 4 on a forward one.
            if(step < 0)
            {
                Data.data.deck6 = deck;
                Data.data.hex6 = hexes;
                Data.data.deck6Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck6Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck5;
                hexes = Data.data.hex5;
                deckEditor.deckName = Data.data.deck5Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck5Type;
                deckArchetype = Data.data.deck5Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck5Name;
                Data.data.currentPalette = Data.data.palette5;
                deckNumberText.text = "Deck 5";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck4 = deck;
                Data.data.hex4 = hexes;
                Data.data.deck4Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck4Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck5;
                hexes = Data.data.hex5;
                deckEditor.deckName = Data.data.deck5Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck5Type;
                deckArchetype = Data.data.deck5Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck5Name;
                Data.data.currentPalette = Data.data.palette5;
                deckNumberText.text = "Deck 5";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 6)
        {
            // The deck left behind is slot 7 on a backward step or slot 5 on a forward one.
            if(step < 0)
            {
                Data.data.deck7 = deck;
                Data.data.hex7 = hexes;
                Data.data.deck7Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck7Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck6;
                hexes = Data.data.hex6;
                deckEditor.deckName = Data.data.deck6Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck6Type;
                deckArchetype = Data.data.deck6Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck6Name;
                Data.data.currentPalette = Data.data.palette6;
                deckNumberText.text = "Deck 6";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck5 = deck;
                Data.data.hex5 = hexes;
                Data.data.deck5Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck5Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck6;
                hexes = Data.data.hex6;
                deckEditor.deckName = Data.data.deck6Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck6Type;
                deckArchetype = Data.data.deck6Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck6Name;
                Data.data.currentPalette = Data.data.palette6;
                deckNumberText.text = "Deck 6";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 7)
        {
            // The deck left behind is slot 8 on a backward step or slot 6 on a forward one.
            if(step < 0)
            {
                Data.data.deck8 = deck;
                Data.data.hex8 = hexes;
                Data.data.deck8Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck8Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck7;
                hexes = Data.data.hex7;
                deckEditor.deckName = Data.data.deck7Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck7Type;
                deckArchetype = Data.data.deck7Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck7Name;
                Data.data.currentPalette = Data.data.palette7;
                deckNumberText.text = "Deck 7";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck6 = deck;
                Data.data.hex6 = hexes;
                Data.data.deck6Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck6Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck7;
                hexes = Data.data.hex7;
                Data.data.deckName = Data.data.deck7Name;
                Data.data.deckType = Data.data.deck7Type;
                deckArchetype = Data.data.deck7Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck7Name;
                Data.data.currentPalette = Data.data.palette7;
                deckNumberText.text = "Deck 7";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 8)
        {
            // The deck left behind is slot 9 on a backward step or slot 7 on a forward one.
            if(step < 0)
            {
                Data.data.deck9 = deck;
                Data.data.hex9 = hexes;
                Data.data.deck9Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck9Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck8;
                hexes = Data.data.hex8;
                deckEditor.deckName = Data.data.deck8Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck8Type;
                deckArchetype = Data.data.deck8Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck8Name;
                Data.data.currentPalette = Data.data.palette8;
                deckNumberText.text = "Deck 8";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck7 = deck;
                Data.data.hex7 = hexes;
                Data.data.deck7Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck7Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck8;
                hexes = Data.data.hex8;
                deckEditor.deckName = Data.data.deck8Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck8Type;
                deckArchetype = Data.data.deck8Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck8Name;
                Data.data.currentPalette = Data.data.palette8;
                deckNumberText.text = "Deck 8";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else if(deckNumber == 9)
        {
            // A backward step from 1 wraps to 9, so the deck left behind is slot 1; a forward step
            // arrives from slot 8.
            if(step < 0)
            {
                Data.data.deck1 = deck;
                Data.data.hex1 = hexes;
                Data.data.deck1Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck1Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck9;
                hexes = Data.data.hex9;
                deckEditor.deckName = Data.data.deck9Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck9Type;
                deckArchetype = Data.data.deck9Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck9Name;
                Data.data.currentPalette = Data.data.palette9;
                deckNumberText.text = "Deck 9";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
            else if(step > 0)
            {
                Data.data.deck8 = deck;
                Data.data.hex8 = hexes;
                Data.data.deck8Name = Data.data.deckName;

                Data.data.deckNumber = deckNumber;
                Data.data.hexNumber = deckNumber;
                Data.data.tauntNumber = deckNumber;
                Data.data.deck8Type = Data.data.deckType;
                Data.data.Save();

                deck = Data.data.deck9;
                hexes = Data.data.hex9;
                deckEditor.deckName = Data.data.deck9Name;
                Data.data.deckName = deckEditor.deckName;
                Data.data.deckType = Data.data.deck9Type;
                deckArchetype = Data.data.deck9Type;

                CloseDeck();

                DisplayDeck(deckButton);

                deckEditor.deckNameInputField.text = Data.data.deck9Name;
                Data.data.currentPalette = Data.data.palette9;
                deckNumberText.text = "Deck 9";
                FindObjectOfType<Options>().ChangePalette();
                FindObjectOfType<Options>().ChangeTaunt();
                FindObjectOfType<Options>().ResetIdle();
            }
        }
        else
            deckButton = 9;

        // Runs after every branch, including a step of 0, and points the taunt number at the
        // stored deck number.
        FindObjectOfType<AudioManager>().Play("OptionsMenu");
        Data.data.tauntNumber = Data.data.deckNumber;

        // A deck of 40 or more cards returns here. Smaller decks get the other label colour and
        // run the palette and taunt calls a second time.
        if(deck.Count >= 40)
        {
            deckNumberText.color = Color.white;
            return;
        }

        deckNumberText.color = new Color(251f/255f, 103f/255f, 103f/255f, 255f/255f);

        FindObjectOfType<Options>().ChangePalette();
        FindObjectOfType<Options>().ChangeTaunt();

    }

}

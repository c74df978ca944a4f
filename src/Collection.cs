/*
 * Runs a paged collection browser with two five-slot panels, one for card ids and one for hex ids,
 * plus a detail panel for the item being highlighted. Start looks up every widget by its scene
 * name, loads saved data and seeds default ids, and it must finish before any other method runs
 * because they all use those references. The paging methods move a zero-based page counter, blank
 * the slots and call DisplayCollection or DisplayHexCollection. Those copy the full id list,
 * destroy the previous page's Card or Hex components and hand off to MakeCard or MakeHex to fill
 * the slots. AddCard and AddHex read the id held by a filled slot, pass it to the Deck component,
 * save, and redraw both views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start reassigns every widget reference below from objects found by name, so values set in the
/// Inspector for those fields are replaced. tempCollection, tempHexCollection and hexCollection are
/// never created in this class and must already be lists when it runs.
/// </summary>
public class Collection : MonoBehaviour {

	// Collection Slots
	public GameObject collectionSlot1;
	public GameObject collectionSlot2;
	public GameObject collectionSlot3;
	public GameObject collectionSlot4;
	public GameObject collectionSlot5;
	public GameObject hexCollection1;
	public GameObject hexCollection2;
	public GameObject hexCollection3;
	public GameObject hexCollection4;
	public GameObject hexCollection5;
	/// <summary>
	/// Card ids the player owns, in display order; page p shows positions 5p to 5p+4. Start fills
	/// it from saved data or with the default set, and the paging and close methods write it back
	/// to Data.data before saving.
	/// </summary>
	public List<int> collection;
	/// <summary>
	/// Hex ids available for browsing. Start appends 1 through 13 to whatever the list already
	/// holds, and this class never writes it to saved data.
	/// </summary>
	public List<int> hexCollection;

	// Collection Card Images
	public Image slot1Icon;
	public Image slot2Icon;
	public Image slot3Icon;
	public Image slot4Icon;
	public Image slot5Icon;
	public Image hexCollectionImage1;
	public Image hexCollectionImage2;
	public Image hexCollectionImage3;
	public Image hexCollectionImage4;
	public Image hexCollectionImage5;

	// Collection Card Texts
	public Text slot1Fuel;
	public Text slot2Fuel;
	public Text slot3Fuel;
	public Text slot4Fuel;
	public Text slot5Fuel;
	public Text slot1Name;
	public Text slot2Name;
	public Text slot3Name;
	public Text slot4Name;
	public Text slot5Name;
	public Text slot1Quantity;
	public Text slot2Quantity;
	public Text slot3Quantity;
	public Text slot4Quantity;
	public Text slot5Quantity;
	public Text hexCollectionCost1;
	public Text hexCollectionCost2;
	public Text hexCollectionCost3;
	public Text hexCollectionCost4;
	public Text hexCollectionCost5;
	public Text hexCollectionName1;
	public Text hexCollectionName2;
	public Text hexCollectionName3;
	public Text hexCollectionName4;
	public Text hexCollectionName5;

	// Collection Lists
	public Deck deck;
	/// <summary>
	/// Scratch copy of collection that MakeCard cuts down to the current page's ids, at most five.
	/// </summary>
	public List<int> tempCollection;
	/// <summary>
	/// Card components on the five card slots for the current page, in slot order, so slot n sits
	/// at index n-1. Its Count is the number of filled slots, which Highlighted and AddCard check
	/// against.
	/// </summary>
	public List<Card> cardDestroy;
	/// <summary>
	/// Zero-based card page number. CollectionButtonDown stops it before an empty page, and
	/// CollectionButtonUp keeps it at 0 or above.
	/// </summary>
	public int collectionButton;
	/// <summary>
	/// Zero-based hex page number, bounded the same way by HexCollectionButtonUp and
	/// HexCollectionButtonDown.
	/// </summary>
	public int hexCollectionButton;
	/// <summary>
	/// Scratch copy of hexCollection that MakeHex trims to the current page.
	/// </summary>
	public List<int> tempHexCollection;
	/// <summary>
	/// Hex components on the five hex slots for the current page, with slot n at index n-1.
	/// </summary>
	public List<Hex> hexDestroy;

	// Highlighted Hexes
	public Image hexArt;
	public Text hexCostH;
	public Text hexNameH;
	public Text hexText;
	/// <summary>
	/// Hex last shown in the detail panel by HighlightedHex.
	/// </summary>
	public Hex hHex;

	// Highlighted Cards
	public Image cardArt;
	public Image element;
	/// <summary>
	/// Element name of the highlighted card, used to choose which element sprite to load.
	/// </summary>
	public string elementString;
	public Text cardRank;
	public Text damageNumber;
	public Text cardName;
	public Text cardText;
	/// <summary>
	/// Card last shown in the detail panel by Highlighted; it may come from a collection slot or
	/// from a deck slot.
	/// </summary>
	public Card hCard;
	public Text aggroText;
	public Text midrangeText;
	public Text controlText;


	/// <summary>
	/// Wires every widget by scene name. GameObject.Find returns null for a missing or inactive
	/// object, so each named object must exist and be active when this runs, or the GetComponent
	/// calls that follow throw.
	/// </summary>
	void Start () {
		// Collection Slot Gets
		collectionSlot1 = GameObject.Find ("Collection Slot 1");
		collectionSlot2 = GameObject.Find ("Collection Slot 2");
		collectionSlot3 = GameObject.Find ("Collection Slot 3");
		collectionSlot4 = GameObject.Find ("Collection Slot 4");
		collectionSlot5 = GameObject.Find ("Collection Slot 5");
		hexCollection1 = GameObject.Find ("Hex Collection 1");
		hexCollection2 = GameObject.Find ("Hex Collection 2");
		hexCollection3 = GameObject.Find ("Hex Collection 3");
		hexCollection4 = GameObject.Find ("Hex Collection 4");
		hexCollection5 = GameObject.Find ("Hex Collection 5");

		// Collection Card Image Gets
		slot1Icon = GameObject.Find ("CollImage1").GetComponent<Image> ();
		slot2Icon = GameObject.Find ("CollImage2").GetComponent<Image> ();
		slot3Icon = GameObject.Find ("CollImage3").GetComponent<Image> ();
		slot4Icon = GameObject.Find ("CollImage4").GetComponent<Image> ();
		slot5Icon = GameObject.Find ("CollImage5").GetComponent<Image> ();
		hexCollectionImage1 = GameObject.Find ("HexCollectionImage1").GetComponent<Image> ();
		hexCollectionImage2 = GameObject.Find ("HexCollectionImage2").GetComponent<Image> ();
		hexCollectionImage3 = GameObject.Find ("HexCollectionImage3").GetComponent<Image> ();
		hexCollectionImage4 = GameObject.Find ("HexCollectionImage4").GetComponent<Image> ();
		hexCollectionImage5 = GameObject.Find ("HexCollectionImage5").GetComponent<Image> ();

		// Collection Card Texts Gets
		Text[] collectionSlot1Texts = collectionSlot1.GetComponentsInChildren<Text>();
		foreach (Text t in collectionSlot1Texts){
			if(t.gameObject.name == "FuelCost"){
				slot1Fuel = t;
			}
			if(t.gameObject.name == "Quantity"){
				slot1Quantity = t;
			}
			if(t.gameObject.name == "CardName"){
				slot1Name = t;
			}
		}
		Text[] collectionSlot2Texts = collectionSlot2.GetComponentsInChildren<Text>();
		foreach (Text t in collectionSlot2Texts){
			if(t.gameObject.name == "FuelCost"){
				slot2Fuel = t;
			}
			if(t.gameObject.name == "Quantity"){
				slot2Quantity = t;
			}
			if(t.gameObject.name == "CardName"){
				slot2Name = t;
			}
		}
		Text[] collectionSlot3Texts = collectionSlot3.GetComponentsInChildren<Text>();
		foreach (Text t in collectionSlot3Texts){
			if(t.gameObject.name == "FuelCost"){
				slot3Fuel = t;
			}
			if(t.gameObject.name == "Quantity"){
				slot3Quantity = t;
			}
			if(t.gameObject.name == "CardName"){
				slot3Name = t;
			}
		}
		Text[] collectionSlot4Texts = collectionSlot4.GetComponentsInChildren<Text>();
		foreach (Text t in collectionSlot4Texts){
			if(t.gameObject.name == "FuelCost"){
				slot4Fuel = t;
			}
			if(t.gameObject.name == "Quantity"){
				slot4Quantity = t;
			}
			if(t.gameObject.name == "CardName"){
				slot4Name = t;
			}
		}
		Text[] collectionSlot5Texts = collectionSlot5.GetComponentsInChildren<Text>();
		foreach (Text t in collectionSlot5Texts){
			if(t.gameObject.name == "FuelCost"){
				slot5Fuel = t;
			}
			if(t.gameObject.name == "Quantity"){
				slot5Quantity = t;
			}
			if(t.gameObject.name == "CardName"){
				slot5Name = t;
			}
		}
		// Hex slots are matched on the child names HexCost and HexName and have no quantity label.
		Text[] collectionHex1Texts = hexCollection1.GetComponentsInChildren<Text>();
		foreach (Text t in collectionHex1Texts){
			if(t.gameObject.name == "HexCost"){
				hexCollectionCost1 = t;
			}
			if(t.gameObject.name == "HexName"){
				hexCollectionName1 = t;
			}
		}
		Text[] collectionHex2Texts = hexCollection2.GetComponentsInChildren<Text>();
		foreach (Text t in collectionHex2Texts){
			if(t.gameObject.name == "HexCost"){
				hexCollectionCost2 = t;
			}
			if(t.gameObject.name == "HexName"){
				hexCollectionName2 = t;
			}
		}
		Text[] collectionHex3Texts = hexCollection3.GetComponentsInChildren<Text>();
		foreach (Text t in collectionHex3Texts){
			if(t.gameObject.name == "HexCost"){
				hexCollectionCost3 = t;
			}
			if(t.gameObject.name == "HexName"){
				hexCollectionName3 = t;
			}
		}
		Text[] collectionHex4Texts = hexCollection4.GetComponentsInChildren<Text>();
		foreach (Text t in collectionHex4Texts){
			if(t.gameObject.name == "HexCost"){
				hexCollectionCost4 = t;
			}
			if(t.gameObject.name == "HexName"){
				hexCollectionName4 = t;
			}
		}
		Text[] collectionHex5Texts = hexCollection5.GetComponentsInChildren<Text>();
		foreach (Text t in collectionHex5Texts){
			if(t.gameObject.name == "HexCost"){
				hexCollectionCost5 = t;
			}
			if(t.gameObject.name == "HexName"){
				hexCollectionName5 = t;
			}
		}

		//Data
		Data.data.Load ();
		collection = Data.data.collectionList;
		GameObject.Find ("Deck").GetComponent<Deck> ().enabled = true;
		GameObject.Find ("Deck Editor").GetComponent<DeckEditor> ().enabled = true;

		//Default Collection First Time
		if (collection.Count < 1) {
			collection = new List<int> ();
			collection.Add (-5);
			collection.Add (-4);
			collection.Add (-3);
			collection.Add (-2);
			collection.Add (-1);
			for (int i = 1; i <= 46; i++) {
				collection.Add (i);
			}
		}
		//Hex First Time Pull Data
		for (int i = 1; i <= 13; i++) {
			hexCollection.Add (i);
		}
		//Button Off and Cards Cleared
		collectionButton = 0;
		cardDestroy = new List<Card> ();
		hexDestroy = new List<Hex>();
		// Highlighted, HighlightedHex, AddCard, AddHex and MakeCard all read this Deck.
		deck = GameObject.Find ("Deck").GetComponent<Deck> ();

		//Highlighted Card Gets
		cardArt = GameObject.Find ("Card Art").GetComponent<Image> ();
		element = GameObject.Find ("Element").GetComponent<Image> ();
		cardRank = GameObject.Find ("CardRank").GetComponent<Text> ();
		damageNumber = GameObject.Find ("DamageNumber").GetComponent<Text> ();
		cardName = GameObject.Find ("CardNameH").GetComponent<Text> ();
		cardText = GameObject.Find ("CardText").GetComponent<Text> ();
		//Fuel highlight text
		aggroText = GameObject.Find("AggroFuel").GetComponent<Text>();
		midrangeText = GameObject.Find("MidrangeFuel").GetComponent<Text>();
		controlText = GameObject.Find("ControlFuel").GetComponent<Text>();

		//Highlighted Hex Gets
		hexArt = GameObject.Find ("Hex Art").GetComponent<Image> ();
		hexCostH = GameObject.Find ("HexCostH").GetComponent<Text> ();
		hexNameH = GameObject.Find ("HexNameH").GetComponent<Text> ();
		hexText = GameObject.Find ("HexText").GetComponent<Text> ();
	}

	//Highlights Selected Cards
	public void Highlighted(int collectionNumber) {
		// Shows one card in the detail panel. Numbers below 100 pick a collection slot, 1-based,
		// from cardDestroy. Numbers above 100 pick a deck slot from deck.deckCardDestroy at n-101,
		// so 103 gives index 2. Exactly 100 does nothing, and a number past the filled slots
		// returns without touching the panel.
		if (collectionNumber < 100) {
			if (collectionNumber > cardDestroy.Count) {
				return;
			}
			hCard = cardDestroy [collectionNumber - 1];
		} else if (collectionNumber > 100) {
			if ((collectionNumber - 100) > deck.deckCardDestroy.Count) {
				return;
			}
			hCard = deck.deckCardDestroy [collectionNumber - 101];
		} else
			return;
		
		if (hCard != null) {
			cardArt.overrideSprite = hCard.cardArt;
			elementString = hCard.element;
			// The art is applied before the element check. A card whose element is none of Aggro,
			// Midrange or Control therefore shows its art but returns before its rank, damage,
			// name, description and fuel texts are written, so the previous card's texts stay.
			if (elementString == "Aggro") {
				element.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Aggro");
			} else if(elementString == "Midrange") {
				element.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Midrange");
			} else if(elementString == "Control") {
				element.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Control");
			} else
				return;
			cardRank.text = hCard.rank;
			damageNumber.text = hCard.damage.ToString ();
			cardName.text = hCard.cardName;
			cardText.text = hCard.description;
			// The three fuel labels take the card's per-element texts. Three spaces, the string
			// this class uses for an empty label, is written when a label reads null.
			aggroText.text = hCard.aggroText;
			if(aggroText.text == null){
				aggroText.text = "   ";
			}
			midrangeText.text = hCard.midrangeText;
			if (midrangeText.text == null) {
				midrangeText.text = "   ";
			}
			controlText.text = hCard.controlText;
			if(controlText.text == null){
				controlText.text = "   ";
			}
		}
	}

	//resets highlight to blank
	public void HighlightReset() {
		// Blanks the whole card detail panel, including the three fuel labels, which
		// CloseCollection leaves untouched.
		cardArt.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		element.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		cardRank.text = "   ";
		damageNumber.text = "   ";
		cardName.text = "   ";
		cardText.text = "   ";
		aggroText.text = "   ";
		midrangeText.text = "   ";
		controlText.text = "   ";
	}

	//Collection AND Deck Editor Item Buttons
	public void CollectionButtonUp() {
		//Button Press Setup
		collectionButton = collectionButton - 1;
		// Moves back one card page and clamps at page 0, so pressing it on the first page only
		// redraws that page.
		if (collectionButton < 0) {
			collectionButton = 0;
		}
		tempCollection.Clear ();
		// The collection is stored and saved on every backward page turn, before the slots are
		// redrawn.
		Data.data.collectionList = collection;
		Data.data.Save ();
		//AUDIO
		FindObjectOfType<AudioManager> ().Play ("OptionsMenu");

		//Resets Blank Cards to Selectable
		slot1Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		// Every slot first gets the Locked sprite and the grey tint. MakeCard then turns filled
		// slots white and sets their icons, so any slot left empty on the new page keeps this
		// locked look.
		slot2Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		slot3Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		slot4Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		slot5Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		collectionSlot1.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot2.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot3.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot4.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot5.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);

		// Labels are blanked with three spaces; MakeCard overwrites them only for filled slots.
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

		DisplayCollection (collectionButton);
	}
	/// <summary>
	/// Hex counterpart of CollectionButtonUp. It steps back one page with a floor of 0, blanks the
	/// hex slots and redraws them. Unlike the card version it does not save, and empty slots get
	/// the Blank sprite rather than Locked.
	/// </summary>
	public void HexCollectionButtonUp() {
		//Button Press Setup
		hexCollectionButton = hexCollectionButton - 1;
		if (hexCollectionButton < 0) {
			hexCollectionButton = 0;
		}
		tempHexCollection.Clear ();
		//AUDIO
		FindObjectOfType<AudioManager> ().Play ("OptionsMenu");

		//Resets Blank Cards to Selectable
		hexCollectionImage1.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage2.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage3.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage4.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage5.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollection1.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection2.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection3.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection4.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection5.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);

		hexCollectionCost1.text = "   ";
		hexCollectionCost2.text = "   ";
		hexCollectionCost3.text = "   ";
		hexCollectionCost4.text = "   ";
		hexCollectionCost5.text = "   ";
		hexCollectionName1.text = "   ";
		hexCollectionName2.text = "   ";
		hexCollectionName3.text = "   ";
		hexCollectionName4.text = "   ";
		hexCollectionName5.text = "   ";

		DisplayHexCollection (hexCollectionButton);
	}

	//Hightlight Selected Hexes
	public void HighlightedHex(int collectionNumber) {
		// Shows one hex's name, description and cost in the detail panel. Numbers below 100 index
		// hexDestroy, with slot 1 at index 0. Numbers above 100 index deck.hexesDestroy at n-101,
		// bounded by deck.hexes.Count, and exactly 100 returns. The hex art image is not changed
		// here.
		if (collectionNumber < 100) {
			if (collectionNumber > hexDestroy.Count) {
				return;
			}
			hHex = hexDestroy [collectionNumber - 1];
		} else if (collectionNumber > 100) {
			if ((collectionNumber - 100) > deck.hexes.Count) {
				return;
			}
			hHex = deck.hexesDestroy [collectionNumber - 101];
		} else
			return;
		
		if (hHex != null) {
			hexNameH.text = hHex.hexName;
			hexText.text = hHex.description;
			hexCostH.text = hHex.hexCost.ToString ();
		}
	}

	//Resets highlighted hexes
	public void HighlightHexReset() {
		// Blanks the hex detail texts and leaves the hex art sprite as it is.
		hexCostH.text = "   ";
		hexNameH.text = "   ";
		hexText.text = "   ";
	}

	//Collection AND Deck Editor Item Buttons
	public void CollectionButtonDown() {
		//Button Press Setup
		int nextPage = (collectionButton + 1);
		// Advances only if the next page starts before the end of the list. With 51 cards, page 9
		// moves to 10 because 50 < 51, and page 10 stays because 55 >= 51. With 50 cards, page 9
		// stays, so no empty page is shown. Integer division rounds down, so nextPage >= Count/5
		// holds whenever nextPage*5 >= Count does, and the first test decides. An empty list never
		// advances.
		if ((nextPage * 5) >= collection.Count && nextPage >= (collection.Count / 5)) {
			collectionButton = collectionButton;
		} else {
			collectionButton = collectionButton + 1;
		}
		tempCollection.Clear ();
		//AUDIO
		FindObjectOfType<AudioManager> ().Play ("OptionsMenu");
		//Saves Collection
		Data.data.collectionList = collection;
		// The collection is saved on each forward page turn as well.
		Data.data.Save ();

		//Resets Blank Cards to Selectable
		slot1Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		// Same reset as in CollectionButtonUp: slots go locked and grey, and MakeCard turns the
		// filled ones white.
		slot2Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		slot3Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		slot4Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		slot5Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Locked");
		collectionSlot1.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot2.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot3.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot4.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot5.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);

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

		DisplayCollection (collectionButton);
	}
	/// <summary>
	/// Hex counterpart of CollectionButtonDown, with the same bound applied to hexCollection. With
	/// the 13 default hexes the pages run from 0 to 2, and page 2 stays put because 15 &gt;= 13.
	/// </summary>
	public void HexCollectionButtonDown() {
		//Button Press Setup
		int nextPage = (hexCollectionButton + 1);
		if ((nextPage * 5) >= hexCollection.Count && nextPage >= (hexCollection.Count / 5)) {
			hexCollectionButton = hexCollectionButton;
		} else {
			hexCollectionButton = hexCollectionButton + 1;
		}
		tempHexCollection.Clear ();
		//AUDIO
		FindObjectOfType<AudioManager> ().Play ("OptionsMenu");

		//Resets Blank Cards to Selectable
		hexCollectionImage1.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage2.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage3.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage4.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage5.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollection1.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection2.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection3.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection4.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection5.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);

		hexCollectionCost1.text = "   ";
		hexCollectionCost2.text = "   ";
		hexCollectionCost3.text = "   ";
		hexCollectionCost4.text = "   ";
		hexCollectionCost5.text = "   ";
		hexCollectionName1.text = "   ";
		hexCollectionName2.text = "   ";
		hexCollectionName3.text = "   ";
		hexCollectionName4.text = "   ";
		hexCollectionName5.text = "   ";

		DisplayHexCollection (hexCollectionButton);
	}

	//Shows Cards
	public void DisplayCollection(int button){
		// Rebuilds the page from scratch. The full id list is copied into tempCollection for
		// MakeCard to cut down, and the Card components from the previous draw are destroyed.
		// Unity delays destruction until the end of the frame, and MakeCard adds fresh components
		// to the same slot objects, so afterwards each slot holds only the newest Card.
		// cardDestroy is walked here before MakeCard clears it, so this order is required.
		tempCollection.Clear ();
		foreach (int i in collection)
		{
			tempCollection.Add (i);
		}
		foreach (Card card in cardDestroy)
		{
			Object.DestroyObject(card);
		}
		MakeCard (button);
	}
	/// <summary>
	/// Same rebuild for hexes: copy hexCollection, destroy the last page's Hex components, then
	/// call MakeHex.
	/// </summary>
	public void DisplayHexCollection(int button){
		tempHexCollection.Clear ();
		foreach (int i in hexCollection)
		{
			tempHexCollection.Add (i);
		}
		foreach (Hex hex in hexDestroy)
		{
			Object.DestroyObject(hex);
		}
		MakeHex (button);
	}

	//Adds Cards to Deck
	public void AddCard(int slotNumber){
		// Adds the card in a collection slot to the deck. Slot numbers past the filled slots are
		// ignored before any sound plays. When deck.deck already holds 40 or more ids, nothing is
		// added and only the deck counter colour changes, to white. Otherwise the counter takes
		// the colour with channels 251, 103, 103 out of 255 before the add.
		if (slotNumber > cardDestroy.Count) {
			return;
		}
		FindObjectOfType<AudioManager> ().Play ("MenuConfirm");
		if (deck.deck.Count >= 40) {
			deck.deckNumberText.color = Color.white;
			return;
		}
		deck.tempDeck.Clear ();
		deck.deckNumberText.color = new Color (251f / 255f, 103f / 255f, 103f / 255f);
		// Each branch reads the id from the Card on that slot and passes it to deck.AddChecker. It
		// then saves the deck list and redraws the deck page and this page, so the quantity labels
		// are recounted from deck.deck. Numbers outside 1 to 5 reach the final return after the
		// sound and the colour change.
		if (slotNumber == 1) {
			int temp = collectionSlot1.GetComponent<Card> ().cardIndex;
			deck.AddChecker (temp);
			Data.data.deckList = deck.deck;
			Data.data.Save ();
			deck.DisplayDeck (deck.deckButton);
			DisplayCollection (collectionButton);
		} else if (slotNumber == 2) {
			int temp = collectionSlot2.GetComponent<Card> ().cardIndex;
			deck.AddChecker (temp);
			Data.data.deckList = deck.deck;
			Data.data.Save ();
			deck.DisplayDeck (deck.deckButton);
			DisplayCollection (collectionButton);
		} else if (slotNumber == 3) {
			int temp = collectionSlot3.GetComponent<Card> ().cardIndex;
			deck.AddChecker (temp);
			Data.data.deckList = deck.deck;
			Data.data.Save ();
			deck.DisplayDeck (deck.deckButton);
			DisplayCollection (collectionButton);
		} else if (slotNumber == 4) {
			int temp = collectionSlot4.GetComponent<Card> ().cardIndex;
			deck.AddChecker (temp);
			Data.data.deckList = deck.deck;
			Data.data.Save ();
			deck.DisplayDeck (deck.deckButton);
			DisplayCollection (collectionButton);
		} else if (slotNumber == 5) {
			int temp = collectionSlot5.GetComponent<Card> ().cardIndex;
			deck.AddChecker (temp);
			Data.data.deckList = deck.deck;
			Data.data.Save ();
			deck.DisplayDeck (deck.deckButton);
			DisplayCollection (collectionButton);
		} else
			return;
	}

	//Adds Hexes to Deck
	public void AddHex(int slotNumber){
		// Hex version of AddCard, with no deck size limit checked here. It passes the slot's hex
		// id to deck.AddHexChecker, saves deck.hexes as the hex list and redraws both views, using
		// deck.deckButton as the page for the deck's hex list.
		if (slotNumber > hexDestroy.Count) {
			return;
		}
		FindObjectOfType<AudioManager> ().Play ("MenuConfirm");
		deck.tempHexes.Clear ();
		if (slotNumber == 1) {
			int temp = hexCollection1.GetComponent<Hex> ().hexIndex;
			deck.AddHexChecker (temp);
			Data.data.hexList = deck.hexes;
			Data.data.Save ();
			deck.DisplayHexes (deck.deckButton);
			DisplayHexCollection (hexCollectionButton);
		} else if (slotNumber == 2) {
			int temp = hexCollection2.GetComponent<Hex> ().hexIndex;
			deck.AddHexChecker (temp);
			Data.data.hexList = deck.hexes;
			Data.data.Save ();
			deck.DisplayHexes (deck.deckButton);
			DisplayHexCollection (hexCollectionButton);
		} else if (slotNumber == 3) {
			int temp = hexCollection3.GetComponent<Hex> ().hexIndex;
			deck.AddHexChecker (temp);
			Data.data.hexList = deck.hexes;
			Data.data.Save ();
			deck.DisplayHexes (deck.deckButton);
			DisplayHexCollection (hexCollectionButton);
		} else if (slotNumber == 4) {
			int temp = hexCollection4.GetComponent<Hex> ().hexIndex;
			deck.AddHexChecker (temp);
			Data.data.hexList = deck.hexes;
			Data.data.Save ();
			deck.DisplayHexes (deck.deckButton);
			DisplayHexCollection (hexCollectionButton);
		} else if (slotNumber == 5) {
			int temp = hexCollection5.GetComponent<Hex> ().hexIndex;
			deck.AddHexChecker (temp);
			Data.data.hexList = deck.hexes;
			Data.data.Save ();
			deck.DisplayHexes (deck.deckButton);
			DisplayHexCollection (hexCollectionButton);
		} else
			return;
	}

	//Displays Cards Based On Buttons
	public void MakeCard(int buttonPress){
		// Fills the five card slots from tempCollection, which DisplayCollection has just set to a
		// full copy of collection. cardDestroy is cleared first so its indices line up with this
		// page's slots. The quantity labels are blanked because the loop below writes them only
		// for cards found in the deck.
		cardDestroy.Clear ();
		//Clears Quantity First
		slot1Quantity.text = "   ";
		slot2Quantity.text = "   ";
		slot3Quantity.text = "   ";
		slot4Quantity.text = "   ";
		slot5Quantity.text = "   ";

		//Clears Cards Over Five Cards
		if (tempCollection.Count > 5) {
			//if the page isn't the first page, it removes the prior page cards
			if (buttonPress != 0) {
				// For page p, the first 5p ids are removed and the tail is trimmed to five. With
				// 51 ids and p = 2, removing 10 leaves 41, which are trimmed to the ids from
				// positions 10 to 14. RemoveRange throws if 5p exceeds the count, so the page must
				// be one that CollectionButtonDown allows. A list of five or fewer ids is shown
				// whole on any page.
				tempCollection.RemoveRange (0, (buttonPress*5));
				while (tempCollection.Count > 5) {
					tempCollection.RemoveAt(tempCollection.Count - 1);
				}
			}
			//only if it's the first page
			if (buttonPress == 0) {
				// On page 0, everything after the fifth id is dropped.
				tempCollection.RemoveRange (5, (tempCollection.Count-5));
			}
		}
		//displays cards
		int i = 0;
		// The counter i maps the k-th remaining id to slot k+1. The final else serves the fifth
		// slot, because at most five ids remain here.
		foreach (int x in tempCollection)
		{
			// Each filled slot is made interactable, given a new Card component and tinted white
			// instead of grey.
			if (i == 0) {
				//Makes all buttons interactable
				collectionSlot1.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Card card1 = collectionSlot1.AddComponent<Card> ();
				// cardIndex is set directly as well as passed to CardIndex, which runs before
				// cardIcon, fuelCost and cardName are read. AddCard later reads this field back to
				// learn which id the slot holds.
				card1.cardIndex = x;
				card1.CardIndex (x);
				//Card Image Makes Icon Show
				slot1Icon.overrideSprite = card1.cardIcon;
				collectionSlot1.GetComponent<Image> ().color = Color.white;
				slot1Fuel.text = card1.fuelCost.ToString ();
				slot1Name.text = card1.cardName;
				//number of cards in deck
				int quantity = 0;
				// Counts copies of this id in deck.deck and rewrites the label on each match, so
				// three copies show 3. With no copies, the label keeps the blank set at the top.
				foreach (int y in deck.deck)
				{
					if (y == card1.cardIndex) {
						quantity = quantity + 1;
						slot1Quantity.text = quantity.ToString ();
					}
				}
				// Added in slot order, which keeps slot n at index n-1 for Highlighted and
				// AddCard.
				cardDestroy.Add (card1);
				i++;
			}
			else if (i == 1) {
				//Makes all buttons interactable
				collectionSlot2.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Card card2 = collectionSlot2.AddComponent<Card> ();
				card2.cardIndex = x;
				card2.CardIndex (x);
				//Card Image Makes Icon Show
				slot2Icon.overrideSprite = card2.cardIcon;
				collectionSlot2.GetComponent<Image> ().color = Color.white;
				slot2Fuel.text = card2.fuelCost.ToString ();
				slot2Name.text = card2.cardName;
				//number of cards in deck
				int quantity = 0;
				foreach (int y in deck.deck)
				{
					if (y == card2.cardIndex) {
						quantity = quantity + 1;
						slot2Quantity.text = quantity.ToString ();
					}
				}
				cardDestroy.Add (card2);
				i++;
			}
			else if (i == 2) {
				//Makes all buttons interactable
				collectionSlot3.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Card card3 = collectionSlot3.AddComponent<Card> ();
				card3.cardIndex = x;
				card3.CardIndex (x);
				//Card Image Makes Icon Show
				slot3Icon.overrideSprite = card3.cardIcon;
				collectionSlot3.GetComponent<Image> ().color = Color.white;
				slot3Fuel.text = card3.fuelCost.ToString ();
				slot3Name.text = card3.cardName;
				//number of cards in deck
				int quantity = 0;
				foreach (int y in deck.deck)
				{
					if (y == card3.cardIndex) {
						quantity = quantity + 1;
						slot3Quantity.text = quantity.ToString ();
					}
				}
				cardDestroy.Add (card3);
				i++;
			}
			else if (i == 3) {
				//Makes all buttons interactable
				collectionSlot4.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Card card4 = collectionSlot4.AddComponent<Card> ();
				card4.cardIndex = x;
				card4.CardIndex (x);
				//Card Image Makes Icon Show
				slot4Icon.overrideSprite = card4.cardIcon;
				collectionSlot4.GetComponent<Image> ().color = Color.white;
				slot4Fuel.text = card4.fuelCost.ToString ();
				slot4Name.text = card4.cardName;
				//number of cards in deck
				int quantity = 0;
				foreach (int y in deck.deck)
				{
					if (y == card4.cardIndex) {
						quantity = quantity + 1;
						slot4Quantity.text = quantity.ToString ();
					}
				}
				cardDestroy.Add (card4);
				i++;
			}
			else  {
				//Makes all buttons interactable
				collectionSlot5.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Card card5 = collectionSlot5.AddComponent<Card> ();
				card5.cardIndex = x;
				card5.CardIndex (x);
				//Card Image Makes Icon Show
				slot5Icon.overrideSprite = card5.cardIcon;
				collectionSlot5.GetComponent<Image> ().color = Color.white;
				slot5Fuel.text = card5.fuelCost.ToString ();
				slot5Name.text = card5.cardName;
				//number of cards in deck
				int quantity = 0;
				foreach (int y in deck.deck)
				{
					if (y == card5.cardIndex) {
						quantity = quantity + 1;
						slot5Quantity.text = quantity.ToString ();
					}
				}
				cardDestroy.Add (card5);
				i++;
			}
		}
	}

	//Displays Hexes Based On Buttons
	public void MakeHex(int buttonPress){
		// Hex version of MakeCard. It clears hexDestroy, cuts tempHexCollection to the page's
		// window the same way, and fills up to five hex slots with new Hex components, icons,
		// costs and names. Hexes get no quantity count.
		hexDestroy.Clear ();
		//Clears Hexes Over Five Hexes
		if (tempHexCollection.Count > 5) {
			//if the page isn't the first page, it removes the prior page cards
			if (buttonPress != 0) {
				// With 13 ids on page 2, removing 10 leaves the last 3, so three slots are filled.
				// Slots 4 and 5 keep the blank look set by the caller.
				tempHexCollection.RemoveRange (0, (buttonPress*5));
				while (tempHexCollection.Count > 5) {
					tempHexCollection.RemoveAt(tempHexCollection.Count - 1);
				}
			}
			//only if it's the first page
			if (buttonPress == 0) {
				// Page 0 keeps only the first five ids.
				tempHexCollection.RemoveRange (5, (tempHexCollection.Count-5));
			}
		}
		//displays hexes
		int i = 0;
		foreach (int x in tempHexCollection)
		{
			// Same slot mapping as MakeCard. hexIndex is set for AddHex to read back, and HexIndex
			// is called with the id before hexIcon, hexCost and hexName are used.
			if (i == 0) {
				//Makes all buttons interactable
				hexCollection1.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Hex hex1 = hexCollection1.AddComponent<Hex> ();
				hex1.hexIndex = x;
				hex1.HexIndex (x);
				hexCollectionImage1.overrideSprite = hex1.hexIcon;
				hexCollection1.GetComponent<Image> ().color = Color.white;
				hexCollectionCost1.text = hex1.hexCost.ToString ();
				hexCollectionName1.text = hex1.hexName;
				// HighlightedHex and AddHex rely on hexDestroy being in slot order.
				hexDestroy.Add (hex1);
				i++;
			}
			else if (i == 1) {
				//Makes all buttons interactable
				hexCollection2.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Hex hex2 = hexCollection2.AddComponent<Hex> ();
				hex2.hexIndex = x;
				hex2.HexIndex (x);
				hexCollectionImage2.overrideSprite = hex2.hexIcon;
				hexCollection2.GetComponent<Image> ().color = Color.white;
				hexCollectionCost2.text = hex2.hexCost.ToString ();
				hexCollectionName2.text = hex2.hexName;
				hexDestroy.Add (hex2);
				i++;
			}
			else if (i == 2) {
				//Makes all buttons interactable
				hexCollection3.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Hex hex3 = hexCollection3.AddComponent<Hex> ();
				hex3.hexIndex = x;
				hex3.HexIndex (x);
				hexCollectionImage3.overrideSprite = hex3.hexIcon;
				hexCollection3.GetComponent<Image> ().color = Color.white;
				hexCollectionCost3.text = hex3.hexCost.ToString ();
				hexCollectionName3.text = hex3.hexName;
				hexDestroy.Add (hex3);
				i++;
			}
			else if (i == 3) {
				//Makes all buttons interactable
				hexCollection4.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Hex hex4 = hexCollection4.AddComponent<Hex> ();
				hex4.hexIndex = x;
				hex4.HexIndex (x);
				hexCollectionImage4.overrideSprite = hex4.hexIcon;
				hexCollection4.GetComponent<Image> ().color = Color.white;
				hexCollectionCost4.text = hex4.hexCost.ToString ();
				hexCollectionName4.text = hex4.hexName;
				hexDestroy.Add (hex4);
				i++;
			}
			else  {
				//Makes all buttons interactable
				hexCollection5.GetComponent<Button> ().interactable = true;
				//Actual Card Gathering
				Hex hex5 = hexCollection5.AddComponent<Hex> ();
				hex5.hexIndex = x;
				hex5.HexIndex (x);
				hexCollectionImage5.overrideSprite = hex5.hexIcon;
				hexCollection5.GetComponent<Image> ().color = Color.white;
				hexCollectionCost5.text = hex5.hexCost.ToString ();
				hexCollectionName5.text = hex5.hexName;
				hexDestroy.Add (hex5);
				i++;
			}
		}
	}

	//Closing Collection
	public void CloseCollection() {
		//Clears Temp Collection
		tempCollection.Clear ();
		//Saves Collection
		Data.data.collectionList = collection;
		// Closing stores and saves the collection, then resets the card page counter to 0.
		Data.data.Save ();
		//Button Reset
		collectionButton = 0;
		//Clear Highlight
		cardArt.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		// Only the art, element, rank, damage, name and description of the detail panel are
		// blanked here. The fuel labels keep their last values; HighlightReset clears those.
		element.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		cardRank.text = "   ";
		damageNumber.text = "   ";
		cardName.text = "   ";
		cardText.text = "   ";
		//Resets Images
		slot1Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		// Slots get the Blank sprite here, not the Locked one used while paging, and the grey
		// tint. The Card components in cardDestroy are not removed; they stay on the slots until
		// the next DisplayCollection destroys them.
		slot2Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		slot3Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		slot4Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		slot5Icon.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		collectionSlot1.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot2.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot3.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot4.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		collectionSlot5.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		//Resets Texts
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

	//Closing Hexes
	public void CloseHexCollection() {
		//Clears Temp Collection
		tempHexCollection.Clear ();
		//Not Saving It Because It Saved In Deck
		//Button Reset
		hexCollectionButton = 0;
		//Clear Highlight
		hexArt.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		// Resets the hex page to 0 and blanks the hex detail panel, including the art, which
		// HighlightedHex does not set.
		hexNameH.text = "   ";
		hexText.text = "   ";
		hexCostH.text = "   ";
		//Resets Images
		hexCollectionImage1.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		// Hex slots go back to Blank and grey. The Hex components in hexDestroy stay until the
		// next DisplayHexCollection destroys them.
		hexCollectionImage2.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage3.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage4.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollectionImage5.overrideSprite = Resources.Load<Sprite> ("Sprites/UI/Blank");
		hexCollection1.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection2.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection3.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection4.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		hexCollection5.GetComponent<Image> ().color = new Color (0.3372549f, 0.3372549f, 0.3372549f);
		//Resets Texts
		hexCollectionCost1.text = "   ";
		hexCollectionCost2.text = "   ";
		hexCollectionCost3.text = "   ";
		hexCollectionCost4.text = "   ";
		hexCollectionCost5.text = "   ";
		hexCollectionName1.text = "   ";
		hexCollectionName2.text = "   ";
		hexCollectionName3.text = "   ";
		hexCollectionName4.text = "   ";
		hexCollectionName5.text = "   ";
	}
}

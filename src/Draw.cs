/*
 * Runs a card draw screen on Unity UI: integer card ids move from a shuffled deck list into a draw
 * row of up to ten slots, and from there into a hand that CardSelect stops filling at five. Each
 * move pays or refunds fuel held on a TurnBar. Whenever a list changes, the matching Display or
 * Show method destroys the temporary Card components it added last time and adds fresh ones, so
 * that a Card can turn an id into its art, cost and damage. Most methods depend on fields that
 * Initialize fills by finding scene objects by name after a one-second wait, and Update does
 * nothing while turnBar is null. Tutorial mode replaces the random draw with a fixed row of five
 * ids.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The card lists hold plain ids, and Card components are only added briefly to look an id up. The
/// lists, not the components, are the state that lasts across turns.
/// </summary>
public class Draw : MonoBehaviour {

    /// <summary>
    /// The ten draw slot objects, found by Initialize as "Card Slot 1" to "Card Slot 10".
    /// DisplayDraw adds a Card component to the slot whose position matches each drawHand entry.
    /// </summary>
    public GameObject card1;
    public GameObject card2;
    public GameObject card3;
    public GameObject card4;
    public GameObject card5;
    public GameObject card6;
    public GameObject card7;
    public GameObject card8;
    public GameObject card9;
    public GameObject card10;

    //Hand Slots
    public GameObject handSlot1;
    public GameObject handSlot2;
    public GameObject handSlot3;
    public GameObject handSlot4;
    public GameObject handSlot5;
    /// <summary>
    /// Image components of the five hand slots. ShowHand sets each one to a card's icon or to the
    /// blank card sprite.
    /// </summary>
    public Image hand1Icon;
    public Image hand2Icon;
    public Image hand3Icon;
    public Image hand4Icon;
    public Image hand5Icon;

    /// <summary>
    /// Shows the damage of the first hand card, or a blank when the hand is empty; Update rewrites
    /// it every unpaused frame.
    /// </summary>
    public Text handDamageNumber;
    /// <summary>
    /// Shows how many cards are still drawable: deck plus draw row, refreshed by Update.
    /// </summary>
    public Text cardsInDeck;

    /// <summary>
    /// Icons found as DrawCard1 to DrawCard10, matched by index to drawHand. DisplayDraw sets them
    /// and CloseDraw blanks them.
    /// </summary>
    public Image slot1Icon;
    public Image slot2Icon;
    public Image slot3Icon;
    public Image slot4Icon;
    public Image slot5Icon;
    public Image slot6Icon;
    public Image slot7Icon;
    public Image slot8Icon;
    public Image slot9Icon;
    public Image slot10Icon;

    /// <summary>
    /// Cost labels of the draw slots, color coded by DisplayDraw against the current fuel.
    /// </summary>
    public Text slot1Text;
    public Text slot2Text;
    public Text slot3Text;
    public Text slot4Text;
    public Text slot5Text;
    public Text slot6Text;
    public Text slot7Text;
    public Text slot8Text;
    public Text slot9Text;
    public Text slot10Text;

    

    /// <summary>
    /// Ids not yet drawn. DrawCard takes ids from index 0 after a shuffle, and ManageTrigger puts
    /// one back.
    /// </summary>
    public List<int> deck;
    /// <summary>
    /// Ids the player has picked, with the first entry being the next card. Cycle rotates it and
    /// RemoveHandCard moves entries back to drawHand.
    /// </summary>
    public List<int> hand;
    public List<Card> cardHand;
    /// <summary>
    /// Ids currently offered in the draw row, with position i shown in slot i+1. Only the first ten
    /// can be displayed.
    /// </summary>
    public List<int> drawHand;
    /// <summary>
    /// Card components added by the last DisplayDraw, in drawHand order, so HighlightedDraw can
    /// look up a slot by index. Each DisplayDraw call destroys and clears them.
    /// </summary>
    public List<Card> drawCardDestroy;
    /// <summary>
    /// Card components added by the last ShowHand, in hand order; HighlightedDraw reads them for
    /// negative slot numbers.
    /// </summary>
    public List<Card> handCardDestroy;
    /// <summary>
    /// How many draw slots DrawCard tries to fill: 5 normally and 10 in tutorial. CloseDraw also
    /// uses it to decide which of slots six to ten to blank.
    /// </summary>
    public int activeCards;

    public TurnBar turnBar;

    /// <summary>
    /// Large preview image. Update writes the first hand card's art here each unpaused frame, and
    /// HighlightedDraw writes the hovered card, so the two share it.
    /// </summary>
    public Image cardArt;
    public Image element;
    /// <summary>
    /// Copy of the highlighted card's element, compared against "Aggro", "Midrange" and "Control".
    /// </summary>
    public string elementString;
    public Text damageNumber;
    public Text cardName;
    public Text cardText;

    /// <summary>
    /// Card found by the last HighlightedDraw call, or null when the number matched no live slot.
    /// </summary>
    public Card hCard;

    /// <summary>
    /// Local player, found by DrawCard or Initialize. Its energyEfficiency flag lowers every shown,
    /// paid and refunded cost by one, never below zero.
    /// </summary>
    public Player player;


    // Use this for initialization
    void Start() {
        // Starts Initialize by name with a one-second argument, so all scene lookups happen after
        // that wait rather than in this frame.
        StartCoroutine("Initialize", 1f);
    }

    /// <summary>
    /// Finds every UI object by its scene name, so renaming any of them in the scene makes its
    /// lookup here fail. Setting turnBar is what lets Update start acting, from the next frame on.
    /// </summary>
    IEnumerator Initialize(float waitTime) {
        yield return new WaitForSeconds(waitTime);

        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();

        card1 = GameObject.Find("Card Slot 1");
        card2 = GameObject.Find("Card Slot 2");
        card3 = GameObject.Find("Card Slot 3");
        card4 = GameObject.Find("Card Slot 4");
        card5 = GameObject.Find("Card Slot 5");
        card6 = GameObject.Find("Card Slot 6");
        card7 = GameObject.Find("Card Slot 7");
        card8 = GameObject.Find("Card Slot 8");
        card9 = GameObject.Find("Card Slot 9");
        card10 = GameObject.Find("Card Slot 10");

        handSlot1 = GameObject.Find("Hand Slot 1");
        handSlot2 = GameObject.Find("Hand Slot 2");
        handSlot3 = GameObject.Find("Hand Slot 3");
        handSlot4 = GameObject.Find("Hand Slot 4");
        handSlot5 = GameObject.Find("Hand Slot 5");

        handDamageNumber = GameObject.Find("HandDamageNumber").GetComponent<Text>();
        cardsInDeck = GameObject.Find("CardsInDeck").GetComponent<Text>();

        hand1Icon = handSlot1.GetComponent<Image>();
        hand2Icon = handSlot2.GetComponent<Image>();
        hand3Icon = handSlot3.GetComponent<Image>();
        hand4Icon = handSlot4.GetComponent<Image>();
        hand5Icon = handSlot5.GetComponent<Image>();

        slot1Icon = GameObject.Find("DrawCard1").GetComponent<Image>();
        slot2Icon = GameObject.Find("DrawCard2").GetComponent<Image>();
        slot3Icon = GameObject.Find("DrawCard3").GetComponent<Image>();
        slot4Icon = GameObject.Find("DrawCard4").GetComponent<Image>();
        slot5Icon = GameObject.Find("DrawCard5").GetComponent<Image>();
        slot6Icon = GameObject.Find("DrawCard6").GetComponent<Image>();
        slot7Icon = GameObject.Find("DrawCard7").GetComponent<Image>();
        slot8Icon = GameObject.Find("DrawCard8").GetComponent<Image>();
        slot9Icon = GameObject.Find("DrawCard9").GetComponent<Image>();
        slot10Icon = GameObject.Find("DrawCard10").GetComponent<Image>();
        // The cost label of each draw slot is the first Text under its Card Slot object, while the
        // icon comes from the separately named DrawCard object.
        slot1Text = card1.GetComponentInChildren<Text>();
        slot2Text = card2.GetComponentInChildren<Text>();
        slot3Text = card3.GetComponentInChildren<Text>();
        slot4Text = card4.GetComponentInChildren<Text>();
        slot5Text = card5.GetComponentInChildren<Text>();
        slot6Text = card6.GetComponentInChildren<Text>();
        slot7Text = card7.GetComponentInChildren<Text>();
        slot8Text = card8.GetComponentInChildren<Text>();
        slot9Text = card9.GetComponentInChildren<Text>();
        slot10Text = card10.GetComponentInChildren<Text>();
        cardArt = GameObject.Find("Card Art").GetComponent<Image>();
        element = GameObject.Find("Element").GetComponent<Image>();
        damageNumber = GameObject.Find("DamageNumber").GetComponent<Text>();
        cardName = GameObject.Find("CardName").GetComponent<Text>();
        cardText = GameObject.Find("CardText").GetComponent<Text>();
        // This only stores a reference to the Data list. DeckReset below replaces it with a copy
        // before any card is removed.
        if (Data.data.gamemode == "Tutorial")
        {
            deck = Data.data.tutorialDeck;
        }
        else
        {
            deck = Data.data.deckList;
        }

        activeCards = 5;
        drawHand = new List<int>(0);
        


        // DeckReset already ends with DrawCard. The second call computes drawAmount as activeCards
        // minus drawHand.Count, which is zero once the first call has filled all five slots.
        DeckReset();
        DrawCard();

        // Repeats the player search in case DrawCard did not set it. If both players report
        // isLocalPlayer, Player2 is kept because it is checked last.
        if (player == null) {
            if (GameObject.Find("Player1").GetComponent<Player>().isLocalPlayer) {
                player = GameObject.Find("Player1").GetComponent<Player>();
            }
            if (GameObject.Find("Player2").GetComponent<Player>().isLocalPlayer) {
                player = GameObject.Find("Player2").GetComponent<Player>();
            }
        }
    }

    // Update is called once per frame
    void Update() {
        if (turnBar != null) {
            if (!turnBar.gamePaused) {
                // A Card is added to handSlot1 only to look up hand[0], then destroyed in the same
                // frame, so the preview leaves no lasting component.
                if (hand.Count > 0) {
                    Card nextCard = handSlot1.AddComponent<Card>();
                    nextCard.cardIndex = hand[0];
                    nextCard.CardIndex(hand[0]);
                    
                    cardArt.overrideSprite = nextCard.cardArt;
                    handDamageNumber.text = nextCard.damage.ToString();
                    Destroy(nextCard);
                }

                else if (hand.Count == 0) {
                    cardArt.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
                    handDamageNumber.text = " ";
                }

                // Counts cards still available to draw, with the hand left out. Example: 12 in the
                // deck and 5 offered shows 17.
                int cardsInDrawnDeck = deck.Count() + drawHand.Count();
                cardsInDeck.text = cardsInDrawnDeck.ToString();

                // DisplayDraw runs every unpaused frame, so slot colors follow fuel changes
                // without any other caller refreshing them. It also recreates all draw Card
                // components each frame.
                DisplayDraw();


                if (Input.GetButtonDown("Cycle")) {
                    Cycle();
                }
            }

            // While paused, Back returns the last hand card to the draw row. RemoveHandCard still
            // needs editCards set and room in the draw row.
            if (turnBar.gamePaused) {
                if (Input.GetButtonDown("Back")) {
                    if (hand.Count > 0) {
                        RemoveHandCard(hand.Count - 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the mode's deck list with new List, so the RemoveAt calls in DrawCard and the edits
    /// in ManageTrigger never touch the lists held by Data. The draw row is emptied and refilled by
    /// DrawCard, and the hand is left as is.
    /// </summary>
    public void DeckReset() {
        deck = new List<int>(Data.data.gamemode == "Tutorial" ? Data.data.tutorialDeck : Data.data.deckList);
        activeCards = 5;
        drawHand = new List<int>(0);


        DrawCard();
    }

    /// <summary>
    /// Fills the preview panel for a slot number. 9991 to 9994 show fixed action cards, 0 and up
    /// index the draw row, and -1, -2 and so on index the hand, with -1 meaning hand slot one. The
    /// action numbers also pass through the lookups below, but they match no draw slot unless
    /// drawCardDestroy holds that many entries. In that case hCard stays null and their text
    /// remains.
    /// </summary>
    public void HighlightedDraw(int drawNumber) {
        if (drawNumber == 9991) {
            cardArt.overrideSprite = Resources.Load<Sprite>("Sprites/Card Images/Collect");
            element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
            damageNumber.text = "   ";
            cardName.text = "Collect";
            cardText.text = "Spend 3 Fuel to unlock one card slot for next turn";
        }
        if (drawNumber == 9992) {
            cardArt.overrideSprite = Resources.Load<Sprite>("Sprites/Card Images/Manage");
            element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
            damageNumber.text = "   ";
            cardName.text = "Manage";
            cardText.text = "Spend 2 Fuel to swap one card in hand with one in the deck";
        }
        if (drawNumber == 9993) {
            cardArt.overrideSprite = Resources.Load<Sprite>("Sprites/Card Images/Discard");
            element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
            damageNumber.text = "   ";
            cardName.text = "Discard";
            cardText.text = "Gain 1 Fuel by removing one card from the game";
        }
        if (drawNumber == 9994) {
            cardArt.overrideSprite = Resources.Load<Sprite>("Sprites/Card Images/Run");
            element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
            damageNumber.text = "   ";
            cardName.text = "Run";
            cardText.text = "Commence the next turn";
        }

        hCard = null;

        // Cards Drawn
        if (drawNumber >= 0 && drawCardDestroy.Count > drawNumber) {
            hCard = drawCardDestroy[drawNumber];
        }

        // Hand
        if (drawNumber < 0 && handCardDestroy.Count * -1 <= drawNumber) {
            hCard = handCardDestroy[(drawNumber + 1) * -1];
        }

        

        if (hCard != null) {
            cardArt.overrideSprite = hCard.cardArt;

            elementString = hCard.element;
            // An element outside the three known values returns here after the art is set. Damage,
            // name and text then keep whatever the panel showed before.
            if (elementString == "Aggro") {
                element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Aggro");
            }
            else if (elementString == "Midrange") {
                element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Midrange");
            }
            else if (elementString == "Control") {
                element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Control");
            }
            else {
                return;
            }

            damageNumber.text = hCard.damage.ToString();
            cardName.text = hCard.cardName;
            cardText.text = hCard.description;



        }
    }

    /// <summary>
    /// Resets the highlighted card when the slot is unlit
    /// </summary>
    public void HighlightDrawReset() {
        // Uses three spaces rather than an empty string for the texts, the same blank value the
        // other methods write.
        cardArt.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        element.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        damageNumber.text = "   ";
        cardName.text = "   ";
        cardText.text = "   ";
    }

    /// <summary>
    /// Sets the correct drawHand
    /// </summary>
    public void TutorialCards() {

        // Runs on every DrawCard call, so in tutorial mode the deck is emptied and the draw row is
        // reset to the same five ids each time. activeCards of 10 makes CloseDraw blank all ten
        // icons. Outside tutorial mode nothing changes.
        if (Data.data.gamemode == "Tutorial")
        {
            deck.Clear();
            drawHand.Clear();
            drawHand.Insert(0, 12);
            drawHand.Insert(1, 4);
            drawHand.Insert(2, 21);
            drawHand.Insert(3, 22);
            drawHand.Insert(4, 18);
            activeCards = 10;
            DisplayDraw();
        }
}


    

    /// <summary>
    /// Refills the draw row from the top of a freshly shuffled deck up to activeCards entries, then
    /// repaints the slots. Cards already in drawHand stay, so only the gap is drawn.
    /// </summary>
    public void DrawCard() {

        // The player lookup comes first because DisplayDraw at the end reads
        // player.energyEfficiency.
        if (player == null)
        {
            if (GameObject.Find("Player1").GetComponent<Player>().isLocalPlayer)
            {
                player = GameObject.Find("Player1").GetComponent<Player>();
            }
            if (GameObject.Find("Player2").GetComponent<Player>().isLocalPlayer)
            {
                player = GameObject.Find("Player2").GetComponent<Player>();
            }
        }

        TutorialCards();

        // Shuffle cards in deck
        deck = deck.OrderBy(i => Random.value).ToList();

        // Example: activeCards 5 with two cards left in the row draws three.
        int drawAmount = activeCards - drawHand.Count;

        if (Data.data.gamemode != "Tutorial")
        {
            // Add cards to draw hand until the active card slots are filled
            for (int i = 0; i < drawAmount; i++)
            {
                // When the deck runs out, the remaining iterations add nothing, so the row can end
                // up shorter than activeCards.
                if (deck.Count != 0)
                {
                    drawHand.Add(deck[0]);
                    deck.RemoveAt(0);
                }
                else if (deck.Count == 0 && drawHand.Count == 0)
                {
                    // Reached only when both the deck and the row are empty; the three fixed ids
                    // are added in one iteration. After that drawHand is no longer empty, so later
                    // iterations add nothing more.
                    drawHand.Add(-111);
                    drawHand.Add(-222);
                    drawHand.Add(-333);
                }
            }
        }

        

        // Display Draw deck
        DisplayDraw();
    }

    /// <summary>
    /// Rebuilds the draw slots from drawHand. For each entry up to the tenth, a Card is added to
    /// the matching slot object so CardIndex can fill in its icon and fuelCost, and it stays in
    /// drawCardDestroy until the next call. Entries past the tenth match no case and are not shown.
    /// Slots past drawHand.Count are not touched here; CloseDraw is what blanks them.
    /// </summary>
    public void DisplayDraw() {
        // Clear destroyable cards from draw
        foreach (Card w in drawCardDestroy) {
            // Destroying the previous components first keeps each slot object from piling up one
            // Card per call, which matters because Update calls this every frame.
            Destroy(w);
        }
        drawCardDestroy.Clear();

        // Loop through the draw hand
        int ind = 0;
        foreach (int d in drawHand) {

            // ind follows the position in drawHand, so entry i goes to slot i+1.
            switch (ind) {
                case 0:
                    Card computed = card1.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot1Icon.overrideSprite = computed.cardIcon;

                    

                    // The shown cost is fuelCost, or fuelCost minus one floored at zero when the
                    // player has energyEfficiency.
                    slot1Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot1Text.text = efficientCost.ToString();
                    }

                    // The color check compares the full fuelCost with fuel plus one when
                    // efficient. Example: cost 4 with fuel 3 shows red without efficiency and the
                    // efficiency color with it, since 4 is not greater than 3 + 1.
                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot1Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot1Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot1Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }


                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                // Cases 1 to 9 repeat case 0 for slots two to ten, each with its own slot object,
                // icon and label.
                case 1:
                    computed = card2.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot2Icon.overrideSprite = computed.cardIcon;
                    slot2Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot2Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot2Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot2Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot2Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 2:
                    computed = card3.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot3Icon.overrideSprite = computed.cardIcon;
                    slot3Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot3Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot3Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot3Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot3Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 3:
                    computed = card4.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot4Icon.overrideSprite = computed.cardIcon;
                    slot4Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot4Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot4Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot4Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot4Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 4:
                    computed = card5.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot5Icon.overrideSprite = computed.cardIcon;
                    slot5Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot5Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot5Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot5Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot5Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 5:
                    computed = card6.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot6Icon.overrideSprite = computed.cardIcon;
                    slot6Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot6Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot6Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot6Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot6Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 6:
                    computed = card7.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot7Icon.overrideSprite = computed.cardIcon;
                    slot7Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot7Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot7Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot7Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot7Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 7:
                    computed = card8.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot8Icon.overrideSprite = computed.cardIcon;
                    slot8Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot8Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot8Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot8Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot8Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 8:
                    computed = card9.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot9Icon.overrideSprite = computed.cardIcon;
                    slot9Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot9Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot9Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot9Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot9Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
                case 9:
                    computed = card10.AddComponent<Card>();
                    computed.cardIndex = d;
                    computed.CardIndex(d);
                    slot10Icon.overrideSprite = computed.cardIcon;
                    slot10Text.text = computed.fuelCost.ToString();

                    if (player.energyEfficiency) {
                        int efficientCost = computed.fuelCost - 1;
                        if (efficientCost < 0) { efficientCost = 0; }
                        slot10Text.text = efficientCost.ToString();
                    }

                    if (computed.fuelCost > turnBar.fuel + (player.energyEfficiency ? 1 : 0)) {
                        slot10Text.color = new Color(255, 0, 0, 255);
                    }
                    else if (player.energyEfficiency) {
                        slot10Text.color = new Color(255, 227f / 255, 0, 255);
                    }
                    else {
                        slot10Text.color = new Color(0, 0.886f, 0.66f, 255);
                    }

                    drawCardDestroy.Add(computed);
                    ind++;
                    break;
            }
        }
    }

    /// <summary>
    /// Called when a card is selected after drawing
    /// </summary>
    public void CardSelect(int cardSlot) {
        // cardSlot must point at an existing draw entry, so a click on an empty slot does nothing.
        // The purchase runs only when neither turnBar.manageBool nor turnBar.discardBool is set.
        if (!((drawHand.Count - 1) < cardSlot)) // if the card slot selected is not an empty slot
        {
            if (!turnBar.manageBool && !turnBar.discardBool)
            {
                if (drawHand.Count < cardSlot)
                {
                    Debug.Log("High count");
                    return;
                }

                // A temporary Card on this object reads the cost, which is lowered by one, not
                // below zero, under energyEfficiency.
                Card computed = gameObject.AddComponent<Card>();
                computed.cardIndex = drawHand[cardSlot];
                computed.CardIndex(drawHand[cardSlot]);

                int computedCost = computed.fuelCost;

                if (player.energyEfficiency) {
                    computedCost--;
                    if (computedCost < 0) { computedCost = 0; }
                }

                //if player has enough fuel, and the hand size isn't full
                // then add the card to the hand, remove it from the draw, and remove the cost from fuel
                // display the cards, and close the draw
                Destroy(computed);

                // Fuel and hand room are both checked before anything changes, so a failed pick
                // leaves the lists and fuel as they were. Example: fuel 5 and a cost 3 card with
                // efficiency pays 2 and leaves 3. The card moves to the end of hand, and later
                // draw entries shift one slot left.
                if (((turnBar.fuel - computedCost) >= 0) && (hand.Count < 5)) {
                    turnBar.fuel = (turnBar.fuel - computedCost);
                    hand.Add(drawHand[cardSlot]);
                    drawHand.RemoveAt(cardSlot);
                    // CloseDraw blanks all icons and labels, so the slot freed at the end of the
                    // row loses its old icon. DisplayDraw then repaints the remaining entries.
                    ShowHand();
                    CloseDraw();

                    DisplayDraw();
                    FindObjectOfType<AudioManager>().Play("MenuConfirm");
                }
            }
        }
    }

    /// <summary>
    /// Moves a hand card back into the draw row and refunds its cost. It acts only while the game
    /// is paused in card-edit mode, and only while drawHand holds fewer entries than
    /// turnBar.collectCard plus five.
    /// </summary>
    public void RemoveHandCard(int cardNum) {

        if (cardNum > hand.Count - 1) { return; }
        if (turnBar.gamePaused && turnBar.editCards) {

            Card computed = gameObject.AddComponent<Card>();
            computed.cardIndex = hand[cardNum];
            computed.CardIndex(hand[cardNum]);

            Destroy(computed);
            if ((hand.Count <= 5) && (drawHand.Count() < (turnBar.collectCard + 5))) {
                drawHand.Add(hand[cardNum]);
                hand.RemoveAt(cardNum);

                // The refund mirrors the pay rule in CardSelect: cost minus one under
                // energyEfficiency, unless the cost is zero. Example: a cost 3 card refunds 2 with
                // efficiency and 3 without.
                turnBar.fuel = turnBar.fuel + (player.energyEfficiency && computed.fuelCost > 0 ? computed.fuelCost - 1 : computed.fuelCost);

                ShowHand();
                CloseDraw();

                DisplayDraw();
                FindObjectOfType<AudioManager>().Play("MenuDeny");
            }
        }
    }



    /// <summary>
    /// Switches a card in the draw hand with a random card in the deck
    /// </summary>
    /// <param name="cardSlot"> The value of the card slot when the manage card was triggered</param>
    public void ManageTrigger(int cardSlot) {
        // Needs manage mode and at least two fuel. The chosen card goes to the end of the deck and
        // the deck's first id, taken before the shuffle, fills its row slot. The deck is then
        // shuffled and one copy of that new id is removed by value; because Remove deletes the
        // first match, only one copy leaves when ids repeat.
        if (turnBar.manageBool && turnBar.fuel >= 2) {
            deck.Add(drawHand[cardSlot]);
            drawHand.RemoveAt(cardSlot);
            drawHand.Insert(cardSlot, deck[0]);
            deck = deck.OrderBy(i => Random.value).ToList();
            deck.Remove(drawHand[cardSlot]);

            turnBar.fuel = turnBar.fuel - 2;

            // Manage is spent after one use: the button, the flag and the check mark are all
            // turned off.
            turnBar.manageButton.interactable = false;
            turnBar.manageBool = false;
            turnBar.manageCheck.enabled = false;

            CloseDraw();
            DisplayDraw();
            DisplayDraw();
            FindObjectOfType<AudioManager>().Play("MenuConfirm");

        }
    }

    /// <summary>
    /// Gains Fuel Units from a card in the draw hand in exchange for the loss of the card
    /// </summary>
    public void DiscardTrigger(int cardSlot)
    {
        // Removes the chosen draw card outright rather than returning it to the deck, and needs no
        // fuel. Fuel rises by one only while it is below 30, so at 30 the card is lost with no
        // gain.
        if (turnBar.discardBool)
        {
            drawHand.RemoveAt(cardSlot);

            if (turnBar.fuel < 30)
            {
                turnBar.fuel++;
            }

            // Discard mode is spent after one use, the same way as manage.
            turnBar.discardButton.interactable = false;
            turnBar.discardBool = false;
            turnBar.discardCheck.enabled = false;

            CloseDraw();
            DisplayDraw();
            DisplayDraw();
            FindObjectOfType<AudioManager>().Play("MenuConfirm");
        }
    }

    /// <summary>
    /// Repaints the five hand slots. Every icon is set blank first, the previous Card components
    /// are destroyed, and a new Card is added for each hand entry to read its icon. Entries past
    /// the fifth are not shown.
    /// </summary>
    public void ShowHand() {

        hand1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");

        // Clear destroyable cards from hand
        foreach (Card w in handCardDestroy) {
            Destroy(w);
        }
        handCardDestroy.Clear();

        // Loop through the hand
        int loop = 0;
        foreach (int h in hand) {

            switch (loop) {
                // Each case reads hand by a fixed index, which equals the loop position.
                case 0:
                    Card computed = handSlot1.AddComponent<Card>();
                    computed.CardIndex(hand[0]);
                    hand1Icon.overrideSprite = computed.cardIcon;  

                    handCardDestroy.Add(computed);
                    loop++;
                    break;
                case 1:
                    computed = handSlot2.AddComponent<Card>();
                    computed.CardIndex(hand[1]);
                    hand2Icon.overrideSprite = computed.cardIcon;

                    handCardDestroy.Add(computed);
                    loop++;
                    break;
                case 2:
                    computed = handSlot3.AddComponent<Card>();
                    computed.CardIndex(hand[2]);
                    hand3Icon.overrideSprite = computed.cardIcon;

                    handCardDestroy.Add(computed);
                    loop++;
                    break;
                case 3:
                    computed = handSlot4.AddComponent<Card>();
                    computed.CardIndex(hand[3]);
                    hand4Icon.overrideSprite = computed.cardIcon;

                    handCardDestroy.Add(computed);
                    loop++;
                    break;
                case 4:
                    computed = handSlot5.AddComponent<Card>();
                    computed.CardIndex(hand[4]);
                    hand5Icon.overrideSprite = computed.cardIcon;

                    handCardDestroy.Add(computed);
                    loop++;
                    break;
            }
        }
        // Outside pause, the player is told the first hand id, or 0 when the hand is empty.
        if (!turnBar.gamePaused) {
            if (hand.Count > 0) {
                player.NextCard(hand[0]);
            }
            else {
                player.NextCard(0);
            }
        }
    }


    /// <summary>
    /// Empties the hand list and its Card components and blanks all five icons. Unlike ShowHand, it
    /// does not call player.NextCard.
    /// </summary>
    public void ClearHand() {
        foreach (Card w in handCardDestroy) {
            Destroy(w);
        }
        handCardDestroy.Clear();
        hand.Clear();
        
        hand1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
        hand5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank Card");
    }

    /// <summary>
    /// Rotates the hand so the first card moves to the back. Example: [7, 3, 9] becomes [3, 9, 7].
    /// A hand of zero or one card is left alone.
    /// </summary>
    public void Cycle() {

        if (hand.Count > 1) {
            int temp = hand.ElementAt(0);
            hand.RemoveAt(0);
            hand.Add(temp);
            ShowHand();
        }

    }

    /// <summary>
    /// Blanks the draw row. Icons one to five are always blanked, icons six to ten only when
    /// activeCards reaches that slot, and all ten cost labels are cleared. Example: with
    /// activeCards 7, icons six and seven are blanked and icons eight to ten keep their sprites.
    /// </summary>
    public void CloseDraw() {
        slot1Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        slot2Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        slot3Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        slot4Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");
        slot5Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank");

        if (activeCards > 5) { slot6Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank"); }
        if (activeCards > 6) { slot7Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank"); }
        if (activeCards > 7) { slot8Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank"); }
        if (activeCards > 8) { slot9Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank"); }
        if (activeCards > 9) { slot10Icon.overrideSprite = Resources.Load<Sprite>("Sprites/UI/Blank"); }

        slot1Text.text = "   ";
        slot2Text.text = "   ";
        slot3Text.text = "   ";
        slot4Text.text = "   ";
        slot5Text.text = "   ";
        slot6Text.text = "   ";
        slot7Text.text = "   ";
        slot8Text.text = "   ";
        slot9Text.text = "   ";
        slot10Text.text = "   ";
    }

    /// <summary>
    /// Adds f to the turn bar's fuel with no bounds, so a negative f lowers it. Unlike
    /// DiscardTrigger, there is no cap at 30.
    /// </summary>
    public void AdjustFuel(int f) {
        turnBar.fuel += f;
    }

}

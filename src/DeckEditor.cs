/*
 * Drives the main menu's deck editor panel and the overlays that sit over the menu: the
 * deck-editor tutorial, the training menu, the first-run tutorial prompt, the card-limit message
 * and the disconnect notice. Awake caches scene objects by name, loads the shared Data.data save,
 * and uses its flags to decide which overlays to show. Update reads keyboard and button input to
 * close the panel, step through decks and dismiss the training menu. Overlays are shown by moving
 * their objects to the origin and hidden by moving them to far coordinates, while the menu
 * controls underneath are disabled and grayed. Opening or closing an overlay also moves the event
 * system's selection, so controller navigation lands on the new overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using System;

public class DeckEditor : MonoBehaviour
{
    public GameObject deckEditor;
    /// <summary>
    /// RectTransform that OpenDeck and CloseDeck animate between y = -984 and y = 0.
    /// </summary>
    public RectTransform location;
    /// <summary>
    /// True while the panel is open. DeckPopUp flips it, and Escape reads it to close the panel
    /// instead of opening its own menu.
    /// </summary>
    public bool deckOpen;

    public Collection collection;
    public Deck deck;
    public Text deckNameText;
    /// <summary>
    /// Copy of the name field's current text, refreshed every frame in Update and written to the
    /// save by SaveDeckName.
    /// </summary>
    public string deckName;
    public Text deckNamePlaceholder;
    public InputField deckNameInputField;
    public EventSystem eventSystem;
    public GameObject deckButtonGO;
    public GameObject cardLimitMessage;

    public GameObject tutorialMessageGO;
    public GameObject trainingModesGO;
    public GameObject deckTutorialGO;

    /// <summary>
    /// When false, the Back button does not close the panel. It is cleared while the deck tutorial
    /// overlay is up and when the panel closes, and set again when the panel opens.
    /// </summary>
    public bool canClose;

    /// <summary>
    /// Open state of the training menu overlay, flipped by PromptTraining.
    /// </summary>
    public bool trainingToggle;
    /// <summary>
    /// Open state of the deck tutorial overlay, flipped by PromptDeckTutorial.
    /// </summary>
    public bool deckTutorialToggle;

    public GameObject disconnectGO;

    void Awake()
    {
        deckEditor = this.gameObject;
        GetComponent<DeckEditor>().enabled = true;

        location = GetComponent<RectTransform>();
        // Each lookup is by exact object name. A renamed object makes Find return null, which
        // throws here or later where the field is first used.
        collection = GameObject.Find("Collection").GetComponent<Collection>();
        deck = GameObject.Find("Deck").GetComponent<Deck>();
        deckNameText = GameObject.Find("DeckNameText").GetComponent<Text>();
        deckNamePlaceholder = GameObject.Find("DeckNamePlaceholder").GetComponent<Text>();
        deckNameInputField = GameObject.Find("DeckNameInputField").GetComponent<InputField>();
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        deckButtonGO = GameObject.Find("Deck Button");
        cardLimitMessage = GameObject.Find("Deck Limit Message");
        tutorialMessageGO = GameObject.Find("Tutorial Message");
        trainingModesGO = GameObject.Find("Training Menu");
        deckTutorialGO = GameObject.Find("Deck Tutorial Message");
        disconnectGO = GameObject.Find("Disconnect Message");

        canClose = true;

        trainingToggle = false;
        deckTutorialToggle = false;

        // Load must run before the reads below, because the disconnect flag, the tutorial flag and
        // the deck number all come from the loaded save.
        Data.data.Load();

        // Passing the stored flag shows the disconnect notice only when it is set. Otherwise the
        // notice is parked away and the selection goes to MP.
        PlayerDisconnected(Data.data.disconnected);

        // Runs on first launch, or after the debug keys in Update have cleared the flag.
        if (!Data.data.tutorialFinished)
        {
            PromptTutorial();
        }

        deck.deckNumber = Data.data.deckNumber;
       

        // A saved deck number of 0 or less is treated as no choice yet: deck and taunt both become
        // 1, and the save is written at once.
        if(Data.data.deckNumber <= 0)
        {
            Data.data.deckNumber = 1;
            Data.data.tauntNumber = 1;
            Data.data.Save();
        }


    }

    void Update()
    {

        // Equals and F6 both clear tutorialFinished and reload, so the tutorial prompt returns on
        // the next Awake.
        if(Input.GetKeyDown(KeyCode.Equals))
        {
            Data.data.tutorialFinished = false;
            Data.data.Save();
            Data.data.Load();
        }

        // The typed text is mirrored into deckName every frame, while the placeholder always shows
        // the saved name.
        deckName = deckNameText.text;

        deckNamePlaceholder.text = Data.data.deckName;

        if(Input.GetButtonDown("Back") && deckOpen)
        {
            if(!canClose)
            {
                return;
            }
            // deckOpen is forced to true just before DeckPopUp, so its toggle lands on false and
            // runs the closing branch.
            deckOpen = true;
            DeckPopUp();
        }

        // Left and right switch decks only while no game search is running and the Deck Button
        // holds the selection. GetButtonDown gives one step per press, and the axis sign picks -1
        // or +1.
        if (!deck.gameSearch)
        {
            if (eventSystem.currentSelectedGameObject == deckButtonGO)
            {

                if (Input.GetButtonDown("Horizontal"))
                {
                    if (Input.GetAxis("Horizontal") < 0)
                    {
                        deck.DeckSwitch(-1);
                    }
                    if (Input.GetAxis("Horizontal") > 0)
                    {
                        deck.DeckSwitch(1);
                    }
                }

            }
        }

        if (Input.GetKeyDown(KeyCode.F6))
        {
            Data.data.tutorialFinished = false;
            Data.data.Save();
            Data.data.Load();
        }

        // Pressing Back while the training menu is open toggles it closed through PromptTraining.
        if(trainingToggle && Input.GetButtonDown("Back"))
        {
            PromptTraining();
            FindObjectOfType<AudioManager>().Play("MenuDeny");
        }

    }

    /// <summary>
    /// Each call flips the overlay. The first call also marks the deck tutorial as seen and saves
    /// it, so OpenDeck will not raise it again. Opening grays the background and disables the
    /// multiplayer controls behind the overlay; closing restores them and returns the selection to
    /// HelpButton.
    /// </summary>
    public void PromptDeckTutorial()
    {

        deckTutorialToggle = !deckTutorialToggle;

        if (!Data.data.deckTutorialFinished)
        {
           
            Data.data.deckTutorialFinished = true;
            Data.data.Save();
        }

        if (deckTutorialToggle)
        {
            deckTutorialGO.transform.position = new Vector3(0, 0, 0);
            
            eventSystem.SetSelectedGameObject(GameObject.Find("Deck Exit Button"));

            // Stops Back in Update from closing the panel while the overlay is up.
            canClose = false;

            FindObjectOfType<AudioManager>().Play("MenuConfirm");

            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
            GameObject.Find("MP").GetComponent<Button>().enabled = false;
            GameObject.Find("Stop").GetComponent<Button>().enabled = false;
            GameObject.Find("InputFieldIPAddress").GetComponent<InputField>().enabled = false;
            GameObject.Find("InputFieldRoomName").GetComponent<InputField>().enabled = false;
            GameObject.Find("ButtonTraining").GetComponent<Button>().enabled = false;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
            GameObject.Find("MP").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Stop").GetComponent<Image>().color = Color.gray;
            GameObject.Find("ButtonTraining").GetComponent<Image>().color = Color.gray;
        }

        if (!deckTutorialToggle)
        {
            FindObjectOfType<AudioManager>().Play("MenuDeny");
           
            eventSystem.SetSelectedGameObject(GameObject.Find("HelpButton"));

            canClose = true;

            deckTutorialGO.transform.position = new Vector3(3500, -2000, 0);
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("MP").GetComponent<Button>().enabled = true;
            GameObject.Find("Stop").GetComponent<Button>().enabled = true;
            GameObject.Find("InputFieldIPAddress").GetComponent<InputField>().enabled = true;
            GameObject.Find("InputFieldRoomName").GetComponent<InputField>().enabled = true;
            GameObject.Find("ButtonTraining").GetComponent<Button>().enabled = true;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("ButtonStartHost").GetComponent<Image>().color = Color.white;
            GameObject.Find("ButtonJoinGame").GetComponent<Image>().color = Color.white;
            GameObject.Find("MP").GetComponent<Image>().color = Color.white;
            GameObject.Find("Stop").GetComponent<Image>().color = Color.white;
            GameObject.Find("ButtonTraining").GetComponent<Image>().color = Color.white;
        }

    }

    /// <summary>
    /// Works like PromptDeckTutorial, but for the training menu. Opening disables and grays the
    /// host, join, MP, Stop, address and room-name controls; closing re-enables them and puts the
    /// selection back on ButtonTraining.
    /// </summary>
    public void PromptTraining()
    {
        trainingToggle = !trainingToggle;
        if (trainingToggle)
        {
            trainingModesGO.transform.position = new Vector3(0, 0, 0);

            eventSystem.SetSelectedGameObject(GameObject.Find("TrainingModeButton"));

            FindObjectOfType<AudioManager>().Play("MenuConfirm");
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
            
            GameObject.Find("ButtonStartHost").GetComponent<Button>().enabled = false;
            GameObject.Find("ButtonJoinGame").GetComponent<Button>().enabled = false;
            GameObject.Find("MP").GetComponent<Button>().enabled = false;
            GameObject.Find("Stop").GetComponent<Button>().enabled = false;
            GameObject.Find("InputFieldIPAddress").GetComponent<InputField>().enabled = false;
            GameObject.Find("InputFieldRoomName").GetComponent<InputField>().enabled = false;
            GameObject.Find("ButtonTraining").GetComponent<Button>().enabled = false;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
            GameObject.Find("ButtonStartHost").GetComponent<Image>().color = Color.gray;
            GameObject.Find("ButtonJoinGame").GetComponent<Image>().color = Color.gray;
            GameObject.Find("MP").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Stop").GetComponent<Image>().color = Color.gray;
            GameObject.Find("ButtonTraining").GetComponent<Image>().color = Color.gray;
        }
        if (!trainingToggle)
        {
            FindObjectOfType<AudioManager>().Play("MenuDeny");
            eventSystem.SetSelectedGameObject(GameObject.Find("ButtonTraining"));
            trainingModesGO.transform.position = new Vector3(5100, 0, 0);
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("ButtonStartHost").GetComponent<Button>().enabled = true;
            GameObject.Find("ButtonJoinGame").GetComponent<Button>().enabled = true;
            GameObject.Find("MP").GetComponent<Button>().enabled = true;
            GameObject.Find("Stop").GetComponent<Button>().enabled = true;
            GameObject.Find("InputFieldIPAddress").GetComponent<InputField>().enabled = true;
            GameObject.Find("InputFieldRoomName").GetComponent<InputField>().enabled = true;
            GameObject.Find("ButtonTraining").GetComponent<Button>().enabled = true;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("ButtonStartHost").GetComponent<Image>().color = Color.white;
            GameObject.Find("ButtonJoinGame").GetComponent<Image>().color = Color.white;
            GameObject.Find("MP").GetComponent<Image>().color = Color.white;
            GameObject.Find("Stop").GetComponent<Image>().color = Color.white;
            GameObject.Find("ButtonTraining").GetComponent<Image>().color = Color.white;
        }
    }

    /// <summary>
    /// tutorialFinished is saved as true as soon as the prompt appears, so the prompt shows once
    /// even if the player never answers it. Host and Join are made non-interactable and MP is
    /// disabled until SkipTutorial restores them.
    /// </summary>
    public void PromptTutorial()
    {

        Debug.Log("TUTORIAL FIGHT");

        eventSystem.SetSelectedGameObject(GameObject.Find("TutorialOKButton"));
        tutorialMessageGO.transform.position = new Vector3(-5, 20, 0);
        Data.data.tutorialFinished = true;
        Data.data.Save();
        GameObject.Find("ButtonStartHost").GetComponent<Button>().interactable = false;
        GameObject.Find("ButtonJoinGame").GetComponent<Button>().interactable = false;
        GameObject.Find("MP").GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// Reverses PromptTutorial: hides the message, gives the selection to MP and re-enables the
    /// three buttons.
    /// </summary>
    public void SkipTutorial()
    {
        tutorialMessageGO.SetActive(false);
        tutorialMessageGO.transform.position = new Vector3(2000, 122, 0);
        eventSystem.SetSelectedGameObject(GameObject.Find("MP"));
        Data.data.tutorialFinished = true;
        Data.data.Save();
        GameObject.Find("ButtonStartHost").GetComponent<Button>().interactable = true;
        GameObject.Find("ButtonJoinGame").GetComponent<Button>().interactable = true;
        GameObject.Find("MP").GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Hides the prompt and starts the tutorial match through NetworkMgr.
    /// </summary>
    public void PlayTutorial()
    {
        tutorialMessageGO.transform.position = new Vector3(2000, 122, 0);
        FindObjectOfType<NetworkMgr>().StartTutorial();
        tutorialMessageGO.SetActive(false);
    }

    /// <summary>
    /// Persists the text that Update mirrored; empty text is saved as it is.
    /// </summary>
    public void SaveDeckName()
    {
        Data.data.deckName = deckName;
        Data.data.Save();
    }

    /// <summary>
    /// Toggles the panel. Opening enables the Deck component, starts the slide-in, fills the deck,
    /// hex, collection and hex collection views from their buttons, and selects Deck Slot 1.
    /// Closing slides the panel out, clears those views and returns the selection to the Deck
    /// Button.
    /// </summary>
    public void DeckPopUp()
    {
        deckOpen = !deckOpen;

        if (deckOpen)
        {
           
            deck.enabled = true;
          
            // StartCoroutine with a string only finds a method whose name matches exactly, so
            // renaming OpenDeck or CloseDeck stops the animation with no compile error.
            StartCoroutine("OpenDeck");

            deck.DisplayDeck(deck.deckButton);
            deck.DisplayHexes(deck.deckButton);
            collection.DisplayCollection(collection.collectionButton);
            collection.DisplayHexCollection(collection.hexCollectionButton);

            eventSystem.SetSelectedGameObject(GameObject.Find("Deck Slot 1"));
            FindObjectOfType<AudioManager>().Play("DeckEditorOpen");

            canClose = true;
        }

        if (!deckOpen)
        {
            StartCoroutine("CloseDeck");

            collection.CloseCollection();
            collection.CloseHexCollection();

            deck.CloseDeck();
            deck.CloseHexes();

            // Called with a step of 0, unlike the ±1 steps used in Update.
            deck.DeckSwitch(0);

            eventSystem.SetSelectedGameObject(GameObject.Find("Deck Button"));

            FindObjectOfType<AudioManager>().Play("DeckEditorClose");

            canClose = false;
        }
    }

    /// <summary>
    /// Dismisses the card-limit message by moving it aside and returning the selection to MP.
    /// </summary>
    public void DeckLimit()
    {
        cardLimitMessage.transform.position = new Vector3(2000, 122, 0);

        eventSystem.SetSelectedGameObject(GameObject.Find("MP"));
    }

    /// <summary>
    /// Slides the panel from y = -984 up to y = 0. The Lerp factor is elapsed seconds × 5, so at
    /// 0.1 s it is 0.5 (y = -492), and it reaches 1 at 0.2 s. Vector2.Lerp clamps factors above 1,
    /// so the remaining frames up to 0.3 s hold the panel at 0. Once the panel is in place, a first
    /// opening raises the deck tutorial.
    /// </summary>
    IEnumerator OpenDeck()
    {
        float startTime = Time.time;
        float coTime = 0;
        while (coTime <= 0.3f)
        {
            location.anchoredPosition = Vector2.Lerp(new Vector2(2, -984), new Vector2(2, 0), (Time.time - startTime) * 5);

            coTime = Time.time - startTime;
            yield return null;
        }

        if(!Data.data.deckTutorialFinished)
        {
            PromptDeckTutorial();
            Data.data.deckTutorialFinished = true;
            Data.data.Save();
        }

    }

    /// <summary>
    /// Mirror of OpenDeck: the same 0.2 s ramp and 0.3 s loop, moving from y = 0 down to y = -984.
    /// </summary>
    IEnumerator CloseDeck()
    {
        float startTime = Time.time;
        float coTime = 0;
        while (coTime <= 0.3f)
        {

            location.anchoredPosition = Vector2.Lerp(new Vector2(2, 0), new Vector2(2, -984), (Time.time - startTime) * 5);

            coTime = Time.time - startTime;
            yield return null;
        }
    }

    /// <summary>
    /// With on true, the notice appears only if the saved flag is still set. With on false, the
    /// notice is hidden and the selection goes to MP. Both of these paths clear the flag, so the
    /// notice shows once per disconnect. If on is true and the flag is already clear, nothing
    /// happens.
    /// </summary>
    public void PlayerDisconnected(bool on)
    {

        if (on && Data.data.disconnected)
        {
            disconnectGO.transform.position = new Vector3(0, 0, 0);

            eventSystem.SetSelectedGameObject(GameObject.Find("DisconnectMessageButton"));

            Data.data.disconnected = false;
        }

        if (!on)
        {
            disconnectGO.transform.position = new Vector3(3500, -1000, 0);

            eventSystem.SetSelectedGameObject(GameObject.Find("MP"));

            Data.data.disconnected = false;
        }

    }

}

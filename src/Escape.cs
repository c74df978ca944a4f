/*
 * Opens and closes the escape menu with the Options button, giving the deck editor priority: if
 * its panel is open, Options closes that panel instead. The menu is shown by moving it to the
 * origin and selecting EscapeNo. It is hidden by moving it to a far position and selecting Escape
 * Button, and escapeOpen tracks which state is current.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Escape : MonoBehaviour
{
    public GameObject escapeMenu;
    public EventSystem eventSystem;

    public bool escapeOpen;

    public DeckEditor deckEditor;

    // Use this for initialization
    void Start()
    {
        escapeMenu = GameObject.Find("Escape Menu");
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        deckEditor = GameObject.Find("Deck Editor").GetComponent<DeckEditor>();
        escapeOpen = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Options") && !escapeOpen)
        {
            if(deckEditor.deckOpen)
            {
                deckEditor.DeckPopUp();
            }

            else
            {
                PromptEscape();
            }
        }
        else if (Input.GetButtonDown("Options") && escapeOpen)
        {
            ExitEscape();
        }
    }

    public void ExitEscape()
    {
        FindObjectOfType<AudioManager>().Play("MenuDeny");
        escapeMenu.transform.position = new Vector3(5100, -1000, 0);
        eventSystem.SetSelectedGameObject(GameObject.Find("Escape Button"));
        escapeOpen = false;
    }

    /// <summary>
    /// Makes the same three-way choice as Update, for use from a button: close the deck panel, open
    /// the menu, or close the menu if it is already open.
    /// </summary>
    public void PromptEscape()
    {
        if(deckEditor.deckOpen && !escapeOpen)
        {
            deckEditor.DeckPopUp();
        }
        else if(!escapeOpen)
        {
            FindObjectOfType<AudioManager>().Play("MenuConfirm");
            escapeMenu.transform.position = new Vector3(0, 0, 0);
            eventSystem.SetSelectedGameObject(GameObject.Find("EscapeNo"));
            escapeOpen = true;
        }
        else
        {
            ExitEscape();
        }
        
    }

    public void ExitGame()
    {
        Application.Quit();
    }

}

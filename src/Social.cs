/*
 * Shows and hides the social links panel by moving it on screen or off screen rather than changing
 * its active state. While it is open, the main menu controls behind it are switched off and
 * greyed; Back closes it, and every open or close saves data. OpenLink takes a string key and
 * opens the matching external address.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Social : MonoBehaviour {
    public RectTransform socialGO;
    /// <summary>
    /// True while the panel is on screen. Each OpenCloseSocial call flips it, and Update reads it
    /// to decide whether Back closes the panel.
    /// </summary>
    public bool optionsToggle;
    public EventSystem eventSystem;
    public Button DiscordButton;
    public Button TwitterButton;
    public Button WebsiteButton;

    /// <summary>
    /// Find only sees active objects. The panel is hidden by its position, not by deactivation, so
    /// it and its buttons can be found here.
    /// </summary>
    void Awake () {
		socialGO = GameObject.Find("SocialMenu").GetComponent<RectTransform>();
		optionsToggle = false;
		eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        DiscordButton = GameObject.Find("DiscordButton").GetComponent<Button>();
        TwitterButton = GameObject.Find("TwitterButton").GetComponent<Button>();
        WebsiteButton = GameObject.Find("WebsiteButton").GetComponent<Button>();
    }

    void Update () {
		if (optionsToggle == true && Input.GetButtonDown("Back")) {
			OpenCloseSocial();
		}
	}

	public void OpenCloseSocial() {
        // The flag is flipped before the checks, so exactly one of the two branches runs on each
        // call.
        optionsToggle = !optionsToggle;

        if (optionsToggle == true) {
			FindObjectOfType<AudioManager>().Play("MenuConfirm");
            // This anchored position brings the panel into view. The closing branch moves it to an
            // x of 4700, far outside the visible area.
            socialGO.anchoredPosition = new Vector3(-35.4f, 381.2f, 0);
			GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
			GameObject.Find("BattleButton").GetComponent<Button>().enabled = false;
			GameObject.Find("PracticeButton").GetComponent<Button>().enabled = false;
			GameObject.Find("Escape Button").GetComponent<Button>().enabled = false;
			GameObject.Find("InputFieldPlayerName").GetComponent<InputField>().enabled = false;
			GameObject.Find("OptionsButton").GetComponent<Button>().enabled = false;
            GameObject.Find("SkinButton").GetComponent<Button>().enabled = false;
            GameObject.Find("Deck Button").GetComponent<Button>().enabled = false;
			GameObject.Find("DeckButtonLeft").GetComponent<Button>().enabled = false;
			GameObject.Find("DeckButtonRight").GetComponent<Button>().enabled = false;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.gray;
            GameObject.Find("BattleButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("PracticeButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Escape Button").GetComponent<Image>().color = Color.gray;
            GameObject.Find("OptionsButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("SkinButton").GetComponent<Image>().color = Color.gray;
            GameObject.Find("Menu GIF").GetComponent<SpriteRenderer>().color = Color.gray;
            // Focus moves onto the first link button so keyboard or pad navigation starts inside
            // the panel.
            eventSystem.SetSelectedGameObject(DiscordButton.gameObject);
        } 
		if (optionsToggle == false) {
			FindObjectOfType<AudioManager>().Play("MenuDeny");
			GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
			GameObject.Find("BattleButton").GetComponent<Button>().enabled = true;
			GameObject.Find("PracticeButton").GetComponent<Button>().enabled = true;
			GameObject.Find("Escape Button").GetComponent<Button>().enabled = true;
			GameObject.Find("InputFieldPlayerName").GetComponent<InputField>().enabled = true;
			GameObject.Find("OptionsButton").GetComponent<Button>().enabled = true;
            GameObject.Find("SkinButton").GetComponent<Button>().enabled = true;
            GameObject.Find("Deck Button").GetComponent<Button>().enabled = true;
            GameObject.Find("DeckButtonLeft").GetComponent<Button>().enabled = true;
            GameObject.Find("DeckButtonRight").GetComponent<Button>().enabled = true;
            GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("BattleButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("PracticeButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("Escape Button").GetComponent<Image>().color = Color.white;
            GameObject.Find("OptionsButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("SkinButton").GetComponent<Image>().color = Color.white;
            GameObject.Find("Menu GIF").GetComponent<SpriteRenderer>().color = Color.white;
            // Focus returns to the button that opened the panel, and then the panel is moved off
            // screen.
            eventSystem.SetSelectedGameObject(GameObject.Find("Social Button"));
            socialGO.anchoredPosition = new Vector3(4700, -77.2f, 0);
        }
		// Data is saved after both opening and closing.
		Data.data.Save();
	}

    /// <summary>
    /// Each key is compared exactly and case-sensitively; a key that matches none of the three
    /// opens nothing.
    /// </summary>
    public void OpenLink (string media) {
        if (media == "Discord")
        {
            Application.OpenURL("https://discord.gg/EXAMPLE");
        }

        if (media == "Twitter")
        {
            Application.OpenURL("https://www.twitter.com/ExampleGame/");
        }

        if (media == "Website")
        {
            Application.OpenURL("https://www.game.example/");
        }
    }
}

/*
 * Opens and closes the in-match options menu with the Options button, and passes its Disconnect
 * button on to the network manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InGameOptions : MonoBehaviour
{
    //true while the options menu is closed; the touch pad is ignored while it is open
    public bool menuToggle = true;
    public GameObject optionsMenu;
    public EventSystem eventSystem;

    void Start()
    {
        optionsMenu = GameObject.Find("Options Menu");
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
    }

    void Update()
    {
        if (Input.GetButtonDown("Options") && menuToggle)
        {
            FindObjectOfType<AudioManager>().Play("MenuConfirm");
            // The menu is shown and hidden by moving it on and off screen rather than deactivating
            // it. Disconnect Button gets focus so controller input can reach it.
            optionsMenu.transform.position = new Vector3(0, 0, 0);
            eventSystem.SetSelectedGameObject(GameObject.Find("Disconnect Button"));
            menuToggle = false;
        }
        else if (Input.GetButtonDown("Options") && !menuToggle)
        {
            FindObjectOfType<AudioManager>().Play("MenuDeny");
            optionsMenu.transform.position = new Vector3(5100, -1000, 0);
            // Clearing the selection keeps the hidden buttons from taking input.
            eventSystem.SetSelectedGameObject(null);
            menuToggle = true;
        }
    }

    public void Disconnect()
    {
        FindObjectOfType<NetworkMgr>().onDC();
    }
}

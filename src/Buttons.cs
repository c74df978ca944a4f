/*
 * At startup, caches the "Online UI" canvas, sets the multiplayer-button flag off and sets the
 * back target to "Main".
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {
    public Canvas onlineUI;
    public Button mpButton, backButton;
    public bool mpButtonON;
    public string backKey;

	// Use this for initialization
	void Start () {
        onlineUI = GameObject.Find("Online UI").GetComponent<Canvas>();
        mpButtonON = false;
        backKey = "Main";
	}
}

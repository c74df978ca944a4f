/*
 * Keeps one instance of the network prefab in the scene and swaps the engage and cancel buttons.
 * Start tears the instance down unless the status text reads DISCONNECTED, Update recreates it
 * whenever the field is empty, and StartMP calls onMP, showing cancel only for a 40-card deck.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stop : MonoBehaviour {
	public GameObject network;
	public Text networkStateText;
    public GameObject engageButton;
    public GameObject cancelButton;

	void Start () {
        networkStateText = GameObject.Find("NetworkStateText").GetComponent<Text>();
		StopMP();
	}

    void Update () {
		if (network == null) {
			CreateMP();
		}
	}
	
	public void StopMP () {
		if (networkStateText.text != "DISCONNECTED") {
			Destroy(GameObject.Find("Network"));
			network = null;
			Debug.Log("Stop");
			CreateMP();
		}
	}

	public void CreateMP () {
		network = Instantiate(Resources.Load("Prefabs/Network"), new Vector3(0f, 1000f, 0f), Quaternion.identity) as GameObject;
		// Instantiate appends "(Clone)" to the name, so the rename is what lets Find("Network")
		// locate this instance.
		network.gameObject.name = "Network";
		if (GameObject.Find("Network") == null) {
			CreateMP();
		}
        engageButton.SetActive(true);
        cancelButton.SetActive(false);
    }

	public void StartMP () {
		if (GameObject.Find("Network") == null) {
			CreateMP();
		}
		FindObjectOfType<NetworkMgr>().onMP();
        if (FindObjectOfType<Deck>().deck.Count == 40)
        {
            engageButton.SetActive(false);
            cancelButton.SetActive(true);
        }
    }
}

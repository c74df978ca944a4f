/*
 * Steps the connection screen through public, direct host and direct client modes. Each step
 * updates the mode label and chooses which input field can be edited.
 */
using UnityEngine;
using UnityEngine.UI;

public class Connection : MonoBehaviour {

    public InputField matchCode, ipAddress;
    public int state;
    public Text connText;
    // Use this for initialization
    void Start () {
        matchCode = GameObject.Find("InputFieldRoomName").GetComponent<InputField>();
        ipAddress = GameObject.Find("InputFieldIPAddress").GetComponent<InputField>();
        connText = GameObject.Find("PublicText").GetComponent<Text>();
        // Start sets mode 0 but does not apply its UI. The label and fields keep their scene
        // settings until the first ChangeState call, which moves to mode 1.
        state = 0;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ChangeState() {
        state += 1;
        // This keeps the cycle at 0, 1, 2, 0. For example, from 2 the counter becomes 3, is reset
        // to 0 and shows PUBLIC.
        if(state == 3) { state = 0;}

        if(state == 0) {
            connText.text = "PUBLIC";
            // Only public mode takes a match code; both direct modes take an IP address instead.
            matchCode.enabled = true;
            ipAddress.enabled = false;
        } else if(state == 1) {
            connText.text = "DIRECT HOST";
            matchCode.enabled = false;
            ipAddress.enabled = true;
        } else if(state == 2) {
            connText.text = "DIRECT CLIENT";
            matchCode.enabled = false;
            ipAddress.enabled = true;
        }
    }

}

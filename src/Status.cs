/*
 * Plays status indicator animations for two players on every client. The server calls
 * RpcStatusUpdate with a status word and a player number, and each client fires that player's fade
 * trigger and then the matching status trigger. Start caches the four animators by object name,
 * and Update keeps re-finding the two player objects every frame.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Status : NetworkBehaviour {

	public Animator p1StatusAnim;
	public Animator p2StatusAnim;
	public Animator p1Fade;
	public Animator p2Fade;
	public Player player1;
	public Player player2;
	public bool p1;
	public bool p2;

	void Start () {
		p1StatusAnim = GameObject.Find("P1Status").GetComponent<Animator>();
		p2StatusAnim = GameObject.Find("P2Status").GetComponent<Animator>();
		p1Fade = GameObject.Find("P1Fade").GetComponent<Animator>();
		p2Fade = GameObject.Find("P2Fade").GetComponent<Animator>();
	}

	/// <summary>
	/// The lookup repeats every frame so the fields pick up player objects that spawn after Start.
	/// If an object disappears, its field keeps the last value found.
	/// </summary>
	void Update () {
		if (GameObject.Find("Player1")!=null) {
			player1 = GameObject.Find("Player1").GetComponent<Player>();
		}
		if (GameObject.Find("Player2") != null) {
			player2 = GameObject.Find("Player2").GetComponent<Player>();
		}
	}

	/// <summary>
	/// Invoked on the server and executed on clients. Only player IDs 1 and 2 and the five words
	/// below have any effect; anything else leaves the animators untouched. For example, ("Burn",
	/// 2) fires "fade" on P2Fade and "statusBurn" on P2Status.
	/// </summary>
	[ClientRpc]
	public void RpcStatusUpdate (string update, int playerID) {
		if (playerID == 1) {
            if (update == "Normal")
            {
                p1Fade.SetTrigger("fade");
                p1StatusAnim.SetTrigger("statusOK");
            }
            if (update == "Stun")
            {
                p1Fade.SetTrigger("fade");
                p1StatusAnim.SetTrigger("statusStun");
            }
            if (update == "EX")
            {
                p1Fade.SetTrigger("fade");
                p1StatusAnim.SetTrigger("statusEX");
            }
            if (update == "Burn")
            {
                p1Fade.SetTrigger("fade");
                p1StatusAnim.SetTrigger("statusBurn");
            }

            if (update == "Iced")
            {
                p1Fade.SetTrigger("fade");
                p1StatusAnim.SetTrigger("statusIced");
            }
        }
		if (playerID == 2) {
            if (update == "Normal")
            {
                p2Fade.SetTrigger("fade");
			    p2StatusAnim.SetTrigger("statusOK");
			}
            if (update == "Stun")
            {
                p2Fade.SetTrigger("fade");
                p2StatusAnim.SetTrigger("statusStun");
			}
            if (update == "EX")
            {
                p2Fade.SetTrigger("fade");
                p2StatusAnim.SetTrigger("statusEX");
            }
            if (update == "Burn")
            {
                p2Fade.SetTrigger("fade");
                p2StatusAnim.SetTrigger("statusBurn");
            }

            if (update == "Iced")
            {
                p2Fade.SetTrigger("fade");
                p2StatusAnim.SetTrigger("statusIced");
            }
        }
	}
}

/*
 * Shows both players' names in the battle UI. Every frame it finds the "Player1" and "Player2"
 * objects by name and copies each Player's playerName into the matching "Player1Name" or
 * "Player2Name" text. A null or empty name is shown as "Operator".
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleName : MonoBehaviour {

    public Player player1, player2;
    public Text p1Name, p2Name;

    void Update() {
        PlayerNames();
    }

    void PlayerNames(){
        // Nothing is updated until both player objects exist in the scene, so one player alone
        // leaves both labels unchanged.
        if(GameObject.Find("Player1") != null && GameObject.Find("Player2") != null){
            if(GameObject.Find("Player1") != null){
                player1 = GameObject.Find("Player1").GetComponent<Player>();
                p1Name = GameObject.Find("Player1Name").GetComponent<Text>();
                p1Name.text = player1.playerName;

                if(p1Name.text == null || p1Name.text == string.Empty){
                    p1Name.text = "Operator";
                }
            } 
            if(GameObject.Find("Player2") != null) {
                player2 = GameObject.Find("Player2").GetComponent<Player>();
                p2Name = GameObject.Find("Player2Name").GetComponent<Text>();
                p2Name.text = player2.playerName;
                if(p2Name.text == null || p2Name.text == string.Empty){
                    p2Name.text = "Operator";
                }
            }
        }
    }
}

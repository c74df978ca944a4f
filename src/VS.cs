using UnityEngine;

// The match's round keeper in the battle scene. Declared with the members that the network manager
// reads; its round logic comes with the battle's issues.
public class VS : MonoBehaviour {
	public int p1Wins, p2Wins;
	public bool winner;
}

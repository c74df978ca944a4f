/*
 * Tells any object tagged Player that enters this trigger that it is player 1.
 */
using UnityEngine;

public class Player1Spawn : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.SendMessage("AssignPlayerID", 1);
        }
    }
}

/*
 * Pressing G sets Tile 10 to breaking, and a coroutine sets it back to normal five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TileTest : MonoBehaviour
{
    public GameObject tile10;
    // Start is called before the first frame update
    void Start()
    {
        tile10 = GameObject.Find("Tile 10");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            tile10.GetComponent<Tile>().tileStatus(2, false);
            // Each press starts its own coroutine, so repeated presses queue several restores.
            StartCoroutine("TileReturn");
        }
    }
    IEnumerator TileReturn()
    {
        yield return new WaitForSeconds(5);
        tile10.GetComponent<Tile>().tileStatus(1, false);

    }
}

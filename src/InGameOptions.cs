using UnityEngine;

public class InGameOptions : MonoBehaviour
{
    public bool menuToggle = true;
}

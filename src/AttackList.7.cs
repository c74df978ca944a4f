using UnityEngine;
using UnityEngine.Networking;

[NetworkSettings(channel = 1, sendInterval = 0.015f)]
public partial class AttackList : NetworkBehaviour
{
    #region Variables
    #endregion
}

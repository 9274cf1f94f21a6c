/*
 * A networked player component whose one RPC moves its object to a given position.
 */
using UnityEngine;

/// <summary>
/// The networked player.
/// </summary>
public class PlayerNetworkController : Photon.MonoBehaviour {

[HideInInspector]public float vehicleTransitionTimer;

[PunRPC]
public void TeleportPosition (Vector3 position) {
transform.position=position;
}

}

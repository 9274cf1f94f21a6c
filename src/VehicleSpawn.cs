using UnityEngine;

/// <summary>
/// Marks the place a vehicle was spawned from.
/// </summary>
public class VehicleSpawn : MonoBehaviour {

}

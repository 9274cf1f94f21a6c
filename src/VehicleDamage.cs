using UnityEngine;

/// <summary>
/// A vehicle's health; at none left the vehicle is removed for every client.
/// </summary>
public class VehicleDamage : MonoBehaviour {

public float health=1000;

public void ApplyDamage (float damage) {
health-=damage;

if(health<=0) {
PhotonNetwork.Destroy(gameObject);
}
}

}

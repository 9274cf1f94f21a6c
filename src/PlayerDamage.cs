using UnityEngine;

/// <summary>
/// A player's health.
/// </summary>
public class PlayerDamage : MonoBehaviour {

public float health=100;

public void TotalDamage (float damage,PhotonPlayer attacker) {
health-=damage;
}

}

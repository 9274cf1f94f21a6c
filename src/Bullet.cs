using UnityEngine;

/// <summary>
/// A projectile; only the copy fired by its owner does damage.
/// </summary>
public class Bullet : MonoBehaviour {

public bool doDamage;

}

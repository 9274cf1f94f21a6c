using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the rounds the current vehicle weapon has left before its cooldown.
/// </summary>
public class AmmoDisplay : MonoBehaviour {

public static AmmoDisplay instance;

[HideInInspector]public GameObject CurrentVehicle;
[HideInInspector]public AmmoDisplayMode mode;
public Text AmmoText;

void Awake () {
instance=this;
}

void Update () {
if(mode==AmmoDisplayMode.Vehicle && CurrentVehicle!=null) {
VehicleWeaponSet weapon=CurrentVehicle.GetComponent<VehicleBehaviour>().CurWeapon;
AmmoText.text=(weapon.AmmoToSpendTilCooldown-weapon.CurAmmoSpent)+"";
} else {
AmmoText.text="";
}
}

}

public enum AmmoDisplayMode { Player, Vehicle }

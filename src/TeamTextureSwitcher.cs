/*
 * Paints a vehicle or helicopter model with one of two team texture and tint pairs when the
 * component is enabled. Awake caches whichever of the two behaviours sits on the same object.
 * OnEnable compares its teamName with the first team's name from RoomMultiplayerMenu and applies
 * the A pair on a match, the B pair otherwise. It then disables itself, so the check runs once per
 * enabling.
 */
using UnityEngine;

public class TeamTextureSwitcher : MonoBehaviour {

private VehicleBehaviour vehicle;
private HelicopterBehaviour heli;

public Texture2D TeamA_Texture;
public Texture2D TeamB_Texture;

public Color TeamA_Color=Color.white;
public Color TeamB_Color=Color.white;

void Awake () {
vehicle=gameObject.GetComponent<VehicleBehaviour>();
heli=gameObject.GetComponent<HelicopterBehaviour>();

}

void OnEnable () {

    if(vehicle!=null) {
        // Any name other than the first team's, including an empty or unset one, gets the B pair.
        if(vehicle.teamName==RoomMultiplayerMenu.instance.team_1.teamName) {
            vehicle.ModelRenderer.material.mainTexture=TeamA_Texture;
            vehicle.ModelRenderer.material.color=TeamA_Color;
        } else {
            vehicle.ModelRenderer.material.mainTexture=TeamB_Texture;
            vehicle.ModelRenderer.material.color=TeamB_Color;
        }
    }


    if(heli!=null) {
        if(heli.teamName==RoomMultiplayerMenu.instance.team_1.teamName) {
            heli.ModelRenderer.material.mainTexture=TeamA_Texture;
            heli.ModelRenderer.material.color=TeamA_Color;
        } else {
            heli.ModelRenderer.material.mainTexture=TeamB_Texture;
            heli.ModelRenderer.material.color=TeamB_Color;
        }
    }

    this.enabled=false;

}

}

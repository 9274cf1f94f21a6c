using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game screens, reload sprite and crosshair.
/// </summary>
public class IngameInterface : MonoBehaviour {

public static IngameInterface instance;

// -1 while no screen is open.
[HideInInspector]public int curScreen=-1;
public Image ReloadingSprite;
public Image Crosshair;

void Awake () {
instance=this;
}

public void ShowCrosshair (Sprite sprite) {
Crosshair.sprite=sprite;
Crosshair.enabled=true;
}

public void HideCrosshair () {
Crosshair.enabled=false;
}

}

using UnityEngine;

/// <summary>
/// Player settings; OriginalSensitivity keeps the sensitivity set at start.
/// </summary>
public class Settings : MonoBehaviour {

public static Settings instance;

public float Sensitivity=2.0f;
[HideInInspector]public float OriginalSensitivity;

void Awake () {
instance=this;
OriginalSensitivity=Sensitivity;
}

}

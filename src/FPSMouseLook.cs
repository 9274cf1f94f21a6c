using UnityEngine;

/// <summary>
/// Turns the camera by the mouse.
/// </summary>
public class FPSMouseLook : MonoBehaviour {

void Update () {
Vector3 angles=transform.eulerAngles;
transform.rotation=Quaternion.Euler(new Vector3(angles.x-CFInput.GetAxis("Mouse Y")*Settings.instance.Sensitivity,angles.y+CFInput.GetAxis("Mouse X")*Settings.instance.Sensitivity,0));
}

}

using UnityEngine;

/// <summary>
/// On the player's camera: enters the vehicle looked at on E, and follows it as a chase camera while
/// driving.
/// </summary>
public class VehicleDetector : MonoBehaviour {

public static VehicleDetector instance;

[HideInInspector]public Transform CurrentVehicle;
[HideInInspector]public CameraMode mode;
[HideInInspector]public float VehicleForwardOffset;
[HideInInspector]public float VehicleHorizontalOffset;
[HideInInspector]public float VehicleVerticalOffset;
[HideInInspector]public float AltVehicleForwardOffset;
[HideInInspector]public float AltVehicleHorizontalOffset;
[HideInInspector]public float AltVehicleVerticalOffset;
[HideInInspector]public Vector3 OriginalPos;
public CharacterController controller;
[HideInInspector]public float TimeSinceExittedVehicle;

void Awake () {
instance=this;
OriginalPos=transform.localPosition;
}

void Update () {
TimeSinceExittedVehicle+=Time.deltaTime;

RaycastHit hit;

// The 0.5 second wait stops the E press that exited from entering again.
if(mode==CameraMode.FPS && CFInput.GetKeyDown(KeyCode.E) && TimeSinceExittedVehicle>=0.5f && Physics.Raycast(transform.position,transform.forward,out hit,5.0f)) {
VehicleBehaviour vehicle=hit.transform.GetComponentInParent<VehicleBehaviour>();

if(vehicle!=null) {
controller.enabled=false;
vehicle.EnterVehicle();

if(vehicle.IsBeingDriven)
    vehicle.photonView.RPC("NotifyEnterVehicle",PhotonTargets.AllBuffered,GetComponentInParent<PhotonView>().viewID);
}
}
}

// The chase point is the one VehicleBehaviour.OnDrawGizmos draws.
void LateUpdate () {
if(mode==CameraMode.VehicleChase && CurrentVehicle!=null) {
transform.position=CurrentVehicle.position-CurrentVehicle.forward*VehicleForwardOffset-CurrentVehicle.right*VehicleHorizontalOffset+Vector3.up*VehicleVerticalOffset;
}
}

}

public enum CameraMode { FPS, VehicleChase }

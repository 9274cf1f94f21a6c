/*
 * Drives a networked vehicle under Photon. The owning client reads input, aims the turret at what
 * the camera ray hits and fires weapons, while other clients ease toward state streamed through
 * OnPhotonSerializeView. Update routes each frame to Local or Remote by photonView.isMine; the
 * drive flag, weapon index, shooting flag and wheel rotations are written on the owner and read
 * back on remotes in the same order. EnterVehicle and the exit methods move the shared
 * VehicleDetector camera, ammo display and cursor between player and vehicle modes, and they
 * broadcast engine start or stop through buffered RPCs. An owned vehicle that was entered once and
 * then stands empty for more than twenty seconds is destroyed through VehicleDamage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VehicleBehaviour : Photon.MonoBehaviour {

private Rigidbody r;
private RCCCarControllerV2 controller;
private RTCTankController tankController;
[HideInInspector]public VehicleSpawn origin;
public bool IsBeingDriven;
public Transform turret;
public VehicleWeaponSet CurWeapon;
public List<VehicleWeaponSet> Weapons=new List<VehicleWeaponSet>();
[HideInInspector]public GameObject PlayerInside;
public string teamName;
public VehicleKind kind;
private float timeWithoutPlayerInside;
private bool PlayerEnteredAtLeastOneTime;

void Awake () {
r=GetComponent<Rigidbody>();
controller=GetComponent<RCCCarControllerV2>();
tankController=GetComponent<RTCTankController>();

// Four slots are needed because Local and Remote index WheelQuaternions 0 to 3 directly, and the
// list's count fixes how many rotations the serializer sends and reads.
for(int i=0; i<4; i++) {
WheelQuaternions.Add(Quaternion.identity);
}

}

void Start () {
// Weapons must hold at least one entry. Only the owner sends the buffered stop RPC, so later
// joiners also replay it. The coroutine then forces engineRunning false on every client one second
// later.
CurWeapon=Weapons[0];
kind.actor=gameObject;

if(photonView.isMine)
    photonView.RPC("NetStopEngine",PhotonTargets.AllBuffered);

StartCoroutine(ShutEngineOnStartWithDelay());
}

IEnumerator ShutEngineOnStartWithDelay () {
yield return new WaitForSeconds(1.0f);

if(controller!=null) {
    controller.engineRunning=false;
}
}

void Update () {

if(photonView.isMine) {
    Local();

    // This timer runs only on the owner and only after a first entry, and only EnterVehicle resets
    // it. Past 20 seconds it passes 1e10 damage to VehicleDamage on each frame while the vehicle
    // stays undriven.
    if(IsBeingDriven==false && PlayerEnteredAtLeastOneTime) {
        timeWithoutPlayerInside+=Time.deltaTime;

        if(timeWithoutPlayerInside>20.0f) {
            Debug.Log("Destroying Vehicle because of inactivity");
            GetComponent<VehicleDamage>().ApplyDamage(1e10f);
        }

    }

} else
    Remote();
}

bool CanShoot;
float timer;
/// <summary>
/// EnterTimer counts time since EnterVehicle; E only exits once it reaches 0.5 seconds.
/// </summary>
float EnterTimer;
Vector3 lastHitPoint;
bool IsShooting;
int CurrentWeapon;
public Renderer ModelRenderer;
public float CameraForwardOffset;
public float CameraHorizontalOffset;
public float CameraVerticalOffset;
public float AltCameraForwardOffset;
public float AltCameraHorizontalOffset;
public float AltCameraVerticalOffset;
public AudioClip ReloadClip;
public Sprite CrossHair;
public float MaxAudioVolume=0.5f;

void FixedUpdate () {
if(controller!=null) {
    // Caps every audio source under the controller's audio root at MaxAudioVolume on each physics
    // step, without scaling. With the default 0.5, a volume of 0.8 becomes 0.5 and 0.3 stays 0.3.
    foreach(Transform audios in controller.allAudioSources.transform) {
        audios.GetComponent<AudioSource>().volume=Mathf.Clamp(audios.GetComponent<AudioSource>().volume,0,MaxAudioVolume);
    }
}
}

void OnDrawGizmos () {
Gizmos.color=Color.cyan;
// Marks the chase camera point that the offsets describe: behind the vehicle by the forward
// offset, to its left by the horizontal offset and up in world space by the vertical offset. A
// 15-unit line runs from it along the vehicle's forward axis.
Gizmos.DrawWireSphere(transform.position-transform.forward*CameraForwardOffset-transform.right*CameraHorizontalOffset+Vector3.up*CameraVerticalOffset,1);
Gizmos.DrawLine(transform.position-transform.forward*CameraForwardOffset-transform.right*CameraHorizontalOffset+Vector3.up*CameraVerticalOffset,transform.position-transform.forward*CameraForwardOffset-transform.right*CameraHorizontalOffset+Vector3.up*CameraVerticalOffset+transform.forward*15);
}

public void Local () {
// Constraints are released on every owner frame because Remote freezes them all. With no driver,
// the engine is held off and nothing below runs.
r.constraints=RigidbodyConstraints.None;

if(IsBeingDriven==false) {
    if(controller!=null)
        controller.engineRunning=false;

    return;
}

EnterTimer+=Time.deltaTime;

// A curScreen of -1 is read as no menu being open. Cursor lock, exit and firing all require it.
if(IngameInterface.instance.curScreen==-1) {
    GameResources.instance.CursorLocked=true;
}

if(CFInput.GetKeyDown(KeyCode.E) && EnterTimer>=0.5f && IngameInterface.instance.curScreen==-1) {
    ExitVehicle();
}


RaycastHit hit;

// The ray starts 0.15 units above the camera. Its hit point becomes the aim target for every
// barrel, and a miss blocks firing for this frame.
if(Physics.Raycast(Camera.main.transform.position+Camera.main.transform.up*0.15f,Camera.main.transform.forward*100.0f,out hit,Mathf.Infinity)) {
    lastHitPoint=hit.point;
    Debug.DrawLine(Camera.main.transform.position,lastHitPoint);
    CanShoot=true;
}else {
    CanShoot=false;
}

// Turret yaw follows the camera, pitch comes from the vehicle, and roll adds the camera's roll to
// the vehicle's.
turret.transform.rotation=Quaternion.Euler(new Vector3(transform.eulerAngles.x,Camera.main.transform.eulerAngles.y,Camera.main.transform.eulerAngles.z+transform.eulerAngles.z));

if(controller!=null) {
    WheelQuaternions[0]=controller.FrontLeftWheelTransform.rotation;
    WheelQuaternions[1]=controller.FrontRightWheelTransform.rotation;
    WheelQuaternions[2]=controller.RearLeftWheelTransform.rotation;
    WheelQuaternions[3]=controller.RearRightWheelTransform.rotation;
}

// The key name is built from the index, so slot 0 is key 1, slot 1 is key 2, and so on.
for(int i=0; i<Weapons.Count; i++) {
if(Input.GetKeyDown((i+1)+"") && CurrentWeapon!=i && Weapons[i]!=null) {
CurWeapon=Weapons[i];
CurrentWeapon=i;
}
}

// Scroll or M steps up and scroll or N steps down. Both are read every frame they are held.
// Stepping past either end indexes outside Weapons; the exception is swallowed, so with three
// weapons at index 2 an up step leaves the weapon at 2.
try {
if(CFInput.GetAxis("Mouse ScrollWheel")>0.0f || CFInput.GetKey(KeyCode.M)) {
int newWeapon=CurrentWeapon+1;
if(Weapons[newWeapon]!=null) {
CurWeapon=Weapons[newWeapon];
CurrentWeapon=newWeapon;
}else {
newWeapon=CurrentWeapon;
}
}

if(CFInput.GetAxis("Mouse ScrollWheel")<0.0f || CFInput.GetKey(KeyCode.N)) {
int newWeapon=CurrentWeapon-1;
if(Weapons[newWeapon]!=null) {
CurWeapon=Weapons[newWeapon];
CurrentWeapon=newWeapon;
}else {
newWeapon=CurrentWeapon;
}
}

}catch {}

// Cooldown keeps ticking on every driven frame and goes negative once elapsed. Firing waits until
// it is zero or below.
CurWeapon.CurCooldown-=Time.deltaTime;

// While the button is held, timer accumulates and a volley fires when it reaches FireRate; a
// FireRate of 0.2 at 60 fps gives one volley about every 12 frames, with one projectile per
// ShootPos.
if(CanShoot && CFInput.GetMouseButton(0) && IngameInterface.instance.curScreen==-1 && CurWeapon.CurCooldown<=0.0f) {
 timer+=Time.deltaTime;
 
 if(timer>=CurWeapon.FireRate) {
 
// Remote copies spawn their own projectiles only when the streamed IsShooting is true. Networked
// projectiles leave it false because PhotonNetwork.Instantiate already places them on every
// client.
if(CurWeapon.InstantiateOverNetwork==false) {
IsShooting=true;

StartCoroutine(AnimateMuzzleFlash());
for(int i=0; i<CurWeapon.ShootPos.Length; i++) {
GameObject obj=Instantiate(CurWeapon.Projectile,CurWeapon.ShootPos[i].position,Quaternion.LookRotation(lastHitPoint-CurWeapon.ShootPos[i].position)) as GameObject;
Audio.instance.PlaySound(CurWeapon.clip,0.5f,CurWeapon.ShootPos[i].position);
if(obj.GetComponent<Bullet>()!=null) {
obj.GetComponent<Bullet>().doDamage=true;
}
// Ammo counts per barrel: a two-barrel weapon with AmmoToSpendTilCooldown of 10 reaches its
// cooldown after five volleys.
CurWeapon.CurAmmoSpent+=1;
}
}else {
IsShooting=false;

StartCoroutine(AnimateMuzzleFlash());
for(int i=0; i<CurWeapon.ShootPos.Length; i++) {
GameObject obj=PhotonNetwork.Instantiate(CurWeapon.Projectile.name,CurWeapon.ShootPos[i].position,Quaternion.LookRotation(lastHitPoint-CurWeapon.ShootPos[i].position),0);
if(obj.GetComponent<Bullet>()!=null) {
obj.GetComponent<Bullet>().doDamage=true;
}
CurWeapon.CurAmmoSpent+=1;
}
}

timer=0;
}

// StopAllCoroutines also cuts a muzzle flash in progress, so the flashes are switched off by hand.
if(CurWeapon.CurAmmoSpent>=CurWeapon.AmmoToSpendTilCooldown) {
CurWeapon.CurCooldown=CurWeapon.Cooldown;
StopAllCoroutines();
StartCoroutine(ReloadTransition(CurWeapon.Cooldown));
for(int i=0; i<CurWeapon.MuzzleFlashes.Length; i++) {
CurWeapon.MuzzleFlashes[i].SetActive(false);
}
}

}else {
IsShooting=false;
}

}

IEnumerator ReloadTransition (float time) {
// The weapon is captured at the start, so switching weapons during the wait still resets the one
// that ran dry. The wait is 0.05 seconds shorter than the cooldown, so the ammo count is already
// zero when CurCooldown reaches zero.
VehicleWeaponSet weapon=CurWeapon;
CanShoot=false;
Audio.instance.PlaySound(ReloadClip,1.0f,transform.position);
IngameInterface.instance.ReloadingSprite.enabled=true;
yield return new WaitForSeconds(time-0.05f);
weapon.CurAmmoSpent=0;
IngameInterface.instance.ReloadingSprite.enabled=false;
CanShoot=true;

}

/// <summary>
/// The latest owner state received in OnPhotonSerializeView.
/// </summary>
public Vector3 remotePos;
public Vector3 remoteVel;
public Quaternion remoteRot=Quaternion.identity;
public Quaternion turretRot;
private List<Quaternion> WheelQuaternions=new List<Quaternion>();

public void Remote () {

// All constraints are frozen on non-owners. Position and rotations move 10 percent of the
// remaining gap on each frame, so a 10-unit gap becomes 9 and then 8.1.
r.constraints=RigidbodyConstraints.FreezeAll;

// On remotes CurrentWeapon changes only through the stream, which accepts only indices inside
// Weapons that hold a weapon.
CurWeapon=Weapons[CurrentWeapon];

transform.position=Vector3.Lerp(transform.position,remotePos,0.1f);
transform.rotation=Quaternion.Lerp(transform.rotation,remoteRot,0.1f);
turret.rotation=Quaternion.Lerp(turret.rotation,turretRot,0.1f);
if(controller!=null) {
controller.FrontLeftWheelTransform.rotation=WheelQuaternions[0];
controller.FrontRightWheelTransform.rotation=WheelQuaternions[1];
controller.RearLeftWheelTransform.rotation=WheelQuaternions[2];
controller.RearRightWheelTransform.rotation=WheelQuaternions[3];
}

// Remote firing repeats the owner's rhythm from the streamed flag. Projectiles here use the
// barrel's own rotation and get no doDamage setting; networked weapons only flash.
if(IsShooting) {
timer+=Time.deltaTime;
 
 if(timer>=CurWeapon.FireRate) {
 
if(CurWeapon.InstantiateOverNetwork==false) {

for(int i=0; i<CurWeapon.ShootPos.Length; i++) {
GameObject obj=Instantiate(CurWeapon.Projectile,CurWeapon.ShootPos[i].position,CurWeapon.ShootPos[i].rotation) as GameObject;
Audio.instance.PlaySound(CurWeapon.clip,0.5f,CurWeapon.ShootPos[i].position);
}

}
StartCoroutine(AnimateMuzzleFlash());
timer=0;
}


}
}

/// <summary>
/// Runs on the entering client. It hands the shared VehicleDetector camera to this vehicle with
/// both sets of offsets, locks the cursor, switches the ammo display and resets the inactivity and
/// E-key timers.
/// </summary>
public void EnterVehicle () {

PlayerEnteredAtLeastOneTime=true;
timeWithoutPlayerInside=0;
VehicleDetector.instance.GetComponentInParent<DynamicRendererBehaviour>().enabled=false;

VehicleDetector.instance.CurrentVehicle=transform;
VehicleDetector.instance.mode=CameraMode.VehicleChase;
VehicleDetector.instance.VehicleForwardOffset=CameraForwardOffset;
VehicleDetector.instance.VehicleHorizontalOffset=CameraHorizontalOffset;
VehicleDetector.instance.VehicleVerticalOffset=CameraVerticalOffset;
VehicleDetector.instance.AltVehicleForwardOffset=AltCameraForwardOffset;
VehicleDetector.instance.AltVehicleHorizontalOffset=AltCameraHorizontalOffset;
VehicleDetector.instance.AltVehicleVerticalOffset=AltCameraVerticalOffset;

IsBeingDriven=true;
GameResources.instance.CursorLocked=true;
AmmoDisplay.instance.CurrentVehicle=gameObject;
AmmoDisplay.instance.mode=AmmoDisplayMode.Vehicle;

EnterTimer=0;

// Layer 2 is Unity's Ignore Raycast layer, so the aiming ray in Local passes through the vehicle's
// own hierarchy.
SetLayerRecursively(transform,2);

photonView.RPC("NetStartEngine",PhotonTargets.AllBuffered);

IngameInterface.instance.ShowCrosshair(CrossHair);

// PlayerInside is set through NotifyEnterVehicle. If it belongs to another client, this client is
// put straight back out.
if(IsBeingDriven && PlayerInside!=null && PlayerInside.GetComponent<PhotonView>().isMine==false) {
ForceExitVehicle();
}

}

/// <summary>
/// Sent buffered, so later joiners replay the start and stop calls in the order they were sent.
/// Every child audio source restarts with the engine.
/// </summary>
[PunRPC]
public void NetStartEngine () {

if(controller!=null) {
controller.engineRunning=true;
controller.StartCoroutine(controller.StartEngine());

var AudioSources=GetComponentsInChildren<AudioSource>();

foreach(var audio in AudioSources)
    audio.Play();
}

}

[PunRPC]
public void NetStopEngine () {

if(controller!=null) {
controller.engineRunning=false;
controller.KillOrStartEngine();
}

}

/// <summary>
/// Depth-first over the whole hierarchy, which keeps the layer consistent for every child collider.
/// </summary>
void SetLayerRecursively (Transform origin,int layer) {

origin.gameObject.layer=layer;
foreach(Transform child in origin) {
SetLayerRecursively(child,layer);
}

}

[PunRPC]
public void StopAudios () {
var AudioSources=GetComponentsInChildren<AudioSource>();

foreach(var audio in AudioSources)
    audio.Stop();
}

/// <summary>
/// The owner restores the player. It restores the FPS camera and mouse look, places the controller
/// 5 units to the vehicle's left and sends a buffered teleport 2 units higher. It also resets the
/// cursor, sensitivity and ammo display and broadcasts the stop and exit notices. Non-owners only
/// reset the layer.
/// </summary>
public void ExitVehicle () {

photonView.RPC("StopAudios",PhotonTargets.All);

if(photonView.isMine) {

VehicleDetector.instance.GetComponentInParent<DynamicRendererBehaviour>().enabled=true;
VehicleDetector.instance.GetComponentInParent<PlayerNetworkController>().vehicleTransitionTimer=0.0f;
VehicleDetector.instance.mode=CameraMode.FPS;
VehicleDetector.instance.transform.localPosition=VehicleDetector.instance.OriginalPos;
VehicleDetector.instance.controller.gameObject.transform.position=transform.position-transform.right*5;
VehicleDetector.instance.controller.enabled=true;
VehicleDetector.instance.transform.rotation=VehicleDetector.instance.controller.transform.rotation;
VehicleDetector.instance.TimeSinceExittedVehicle=0.0f;
VehicleDetector.instance.GetComponent<FPSMouseLook>().enabled=true;
IsBeingDriven=false;
VehicleDetector.instance.transform.GetComponentInParent<PlayerNetworkController>().photonView.RPC("TeleportPosition",PhotonTargets.AllBuffered,transform.position+Vector3.up*2-transform.right*5);
GameResources.instance.CursorLocked=true;
AmmoDisplay.instance.CurrentVehicle=null;
AmmoDisplay.instance.mode=AmmoDisplayMode.Player;
Settings.instance.Sensitivity=Settings.instance.OriginalSensitivity;
Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);

SetLayerRecursively(transform,0);

if(controller!=null) {
controller.engineRunning=false;
}
photonView.RPC("NetStopEngine",PhotonTargets.AllBuffered);

IsShooting=false;

VehicleDetector.instance.CurrentVehicle=null;

IngameInterface.instance.HideCrosshair();

photonView.RPC("NotifyExitVehicle",PhotonTargets.AllBuffered);

}else {

SetLayerRecursively(transform,0);

}

}

/// <summary>
/// Runs the owner branch of ExitVehicle without the ownership check. EnterVehicle uses it when
/// another client already occupies the vehicle.
/// </summary>
public void ForceExitVehicle () {

photonView.RPC("StopAudios",PhotonTargets.All);

VehicleDetector.instance.GetComponentInParent<DynamicRendererBehaviour>().enabled=true;
VehicleDetector.instance.GetComponentInParent<PlayerNetworkController>().vehicleTransitionTimer=0.0f;
VehicleDetector.instance.mode=CameraMode.FPS;
VehicleDetector.instance.transform.localPosition=VehicleDetector.instance.OriginalPos;
VehicleDetector.instance.controller.gameObject.transform.position=transform.position-transform.right*5;
VehicleDetector.instance.controller.enabled=true;
VehicleDetector.instance.transform.rotation=VehicleDetector.instance.controller.transform.rotation;
VehicleDetector.instance.TimeSinceExittedVehicle=0.0f;
VehicleDetector.instance.GetComponent<FPSMouseLook>().enabled=true;
IsBeingDriven=false;
VehicleDetector.instance.transform.GetComponentInParent<PlayerNetworkController>().photonView.RPC("TeleportPosition",PhotonTargets.AllBuffered,transform.position+Vector3.up*2-transform.right*5);
GameResources.instance.CursorLocked=true;
AmmoDisplay.instance.CurrentVehicle=null;
AmmoDisplay.instance.mode=AmmoDisplayMode.Player;
Settings.instance.Sensitivity=Settings.instance.OriginalSensitivity;
Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);

SetLayerRecursively(transform,0);

if(controller!=null) {
controller.engineRunning=false;
}
photonView.RPC("NetStopEngine",PhotonTargets.AllBuffered);

IsShooting=false;

VehicleDetector.instance.CurrentVehicle=null;

IngameInterface.instance.HideCrosshair();

photonView.RPC("NotifyExitVehicle",PhotonTargets.AllBuffered);

}

[PunRPC]
public void NotifyEnterVehicle (int viewID) {
// viewID must name a PhotonView that still exists, and its GameObject becomes the occupant.
PlayerInside=PhotonView.Find(viewID).gameObject;
}

[PunRPC]
public void NotifyExitVehicle () {
PlayerInside=null;
}

/// <summary>
/// Shows every flash for 0.1 seconds; with no flashes it ends at once.
/// </summary>
IEnumerator AnimateMuzzleFlash () {

if(CurWeapon.MuzzleFlashes.Length>0) {

for(int i=0; i<CurWeapon.MuzzleFlashes.Length; i++) {
CurWeapon.MuzzleFlashes[i].SetActive(true);
}
yield return new WaitForSeconds(0.1f);

for(int i=0; i<CurWeapon.MuzzleFlashes.Length; i++) {
CurWeapon.MuzzleFlashes[i].SetActive(false);
}

}

}

public void OnPhotonSerializeView (PhotonStream stream,PhotonMessageInfo info) {

// Reads must follow the write order exactly: drive flag, position, velocity, rotation, turret, the
// four wheels, shooting flag, weapon index and team, then the left and right track values for
// tanks. Both sides must agree on whether a tank controller exists and on its array lengths, or
// the later reads shift.
if(stream.isWriting) {
    stream.SendNext(IsBeingDriven);
    stream.SendNext(transform.position);
    stream.SendNext(r.velocity);
    stream.SendNext(transform.rotation);
    stream.SendNext(turret.transform.rotation);
    for(int i=0; i<WheelQuaternions.Count; i++) {
        stream.SendNext(WheelQuaternions[i]);
    }
    stream.SendNext(IsShooting);
    stream.SendNext(CurrentWeapon);
    stream.SendNext(teamName);

    if(tankController==null)
        return;

    for(int i=0; i<tankController.rotationValueL.Length; i++) {
        stream.SendNext(tankController.rotationValueL[i]);
    }

    for(int i=0; i<tankController.rotationValueR.Length; i++) {
        stream.SendNext(tankController.rotationValueR[i]);
    }

}
else {
    IsBeingDriven=(bool)stream.ReceiveNext();
    remotePos=(Vector3)stream.ReceiveNext();
    remoteVel=(Vector3)stream.ReceiveNext();
    remoteRot=(Quaternion)stream.ReceiveNext();
    turretRot=(Quaternion)stream.ReceiveNext();

    for(int i=0; i<WheelQuaternions.Count; i++) {
        WheelQuaternions[i]=(Quaternion)stream.ReceiveNext();
    }

    IsShooting=(bool)stream.ReceiveNext();
    int weaponIndex=(int)stream.ReceiveNext();
    // An out-of-range index or one pointing at an empty slot is ignored, and the previous weapon
    // stays.
    if(weaponIndex>=0 && weaponIndex<Weapons.Count && Weapons[weaponIndex]!=null) {
        CurrentWeapon=weaponIndex;
    }
    teamName=(string)stream.ReceiveNext();


    if(tankController==null)
        return;

    for(int i=0; i<tankController.rotationValueL.Length; i++) {
        tankController.rotationValueL[i]=(float)stream.ReceiveNext();
    }

    for(int i=0; i<tankController.rotationValueR.Length; i++) {
        tankController.rotationValueR[i]=(float)stream.ReceiveNext();
    }

}
    
}

public void OnCollisionEnter(Collision c) {

    // Only the driving owner deals ramming damage, and only to players whose TeamName property
    // differs from its own. Damage is 25 times the speed, so a speed of 8 deals 200.
    if(IsBeingDriven&&photonView.isMine) {

        if(c.gameObject.GetComponentInParent<PlayerNetworkController>()!=null) {

            if((string)PhotonNetwork.player.customProperties["TeamName"]!=(string)c.gameObject.GetComponentInParent<PlayerNetworkController>().photonView.owner.customProperties["TeamName"]) {

                c.gameObject.GetComponentInParent<PlayerDamage>().TotalDamage(25*r.velocity.magnitude,PhotonNetwork.player);

            }

        }

    }

}

}

/// <summary>
/// Start assigns the vehicle's own GameObject to actor.
/// </summary>
[System.Serializable]
public class VehicleKind {

public string name;
public GameObject actor;

}

/// <summary>
/// FireRate is the number of seconds between volleys, and Cooldown is the reload time once
/// CurAmmoSpent reaches AmmoToSpendTilCooldown. CurCooldown and CurAmmoSpent are runtime state kept
/// by VehicleBehaviour.
/// </summary>
[System.Serializable]
public class VehicleWeaponSet {

public float FireRate;
public float Cooldown;
[HideInInspector]public float CurCooldown;
public bool InstantiateOverNetwork;
public Transform[] ShootPos;
public GameObject Projectile;
public AudioClip clip;
[HideInInspector]public int CurAmmoSpent;
public int AmmoToSpendTilCooldown;
public GameObject[] MuzzleFlashes;

}

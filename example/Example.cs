// The start: plays the engine's part. It builds the scene in code, as Unity would load it, then runs one
// frame of input per line typed and prints the state.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the scene's key objects in static fields, filled by Load, so Step can report on them and
/// the tests can reach them.
/// </summary>
public static class Example {

public static VehicleBehaviour car;
public static VehicleBehaviour remote;
public static GameObject player;
public static PlayerDamage enemy;
public static HelicopterBehaviour heli;

/// <summary>
/// Prints both vehicles' team look once after Load, then runs one Step per typed line until
/// ReadLine returns null at end of input.
/// </summary>
static void Main () {
Load();
System.Console.WriteLine("car look="+Look(car.ModelRenderer)+" helicopter look="+Look(heli.ModelRenderer));
string line;
while((line=System.Console.ReadLine())!=null) {
System.Console.WriteLine(Step(line));
}
}

static string Look (Renderer model) {
return model.material.mainTexture.name+" "+model.material.color;
}

// A root object stays inactive until its fields are set; a child is placed under its parent.
static GameObject Make (string name,Vector3 position,Transform parent=null) {
GameObject g=new GameObject(name);
// Children stay active, but under an inactive root they are inactive in the hierarchy, so nothing
// added to them wakes until the root's SetActive(true).
if(parent==null) g.SetActive(false);
g.transform.SetParent(parent);
g.transform.localPosition=position;
return g;
}

public static void Load () {
// NewScene empties the object list, coroutines, contacts, time and input, so a second Load, as the
// tests make, starts from a blank world.
Host.NewScene();
// The projectile prefabs are registered before any car is built, since Weapon loads them by name;
// they are never activated, so the projectile count skips them.
foreach(string projectile in new[]{"Shell","Rocket"}) {
GameObject prefab=Make(projectile,Vector3.zero);
prefab.AddComponent<Bullet>();
Resources.prefabs[projectile]=prefab;
}

// The singletons share one inactive object and wake together at SetActive(true) below, after their
// image and text fields are set.
GameObject game=Make("Game",Vector3.zero);
game.AddComponent<RoomMultiplayerMenu>().team_1.teamName="Red";
IngameInterface ui=game.AddComponent<IngameInterface>();
ui.ReloadingSprite=Make("Reloading",Vector3.zero,game.transform).AddComponent<Image>();
ui.ReloadingSprite.enabled=false;
ui.Crosshair=Make("Crosshair",Vector3.zero,game.transform).AddComponent<Image>();
ui.Crosshair.enabled=false;
game.AddComponent<GameResources>();
game.AddComponent<Audio>();
game.AddComponent<AmmoDisplay>().AmmoText=Make("Ammo",Vector3.zero,game.transform).AddComponent<Text>();
game.AddComponent<Settings>();
UIHandler login=game.AddComponent<UIHandler>();
login.LoginInterface=Make("LoginInterface",Vector3.zero,game.transform);
login.UserInfoAndRegionSelect=Make("UserInfoAndRegionSelect",Vector3.zero,game.transform);
game.SetActive(true);

PhotonNetwork.player=new PhotonPlayer();
PhotonNetwork.player.customProperties["TeamName"]="Red";
// The camera child sits 0.6 up, so the eye starts at (0,1.6,-4) looking along +z; that ray meets
// the car's 1.5 sphere at (0,1,0) about 2.6 units out, inside the detector's 5 unit reach, so E
// can enter at start.
player=Make("Player",new Vector3(0,1,-4));
View(player,1,true,PhotonNetwork.player);
player.AddComponent<PlayerNetworkController>();
player.AddComponent<DynamicRendererBehaviour>();
Make("Body",Vector3.zero,player.transform).AddComponent<Renderer>();
GameObject eye=Make("Camera",new Vector3(0,0.6f,0),player.transform);
eye.AddComponent<Camera>();
eye.AddComponent<VehicleDetector>().controller=player.AddComponent<CharacterController>();
eye.AddComponent<FPSMouseLook>();
player.SetActive(true);

// Both cars share the local owner; only this one, view 2, is marked as mine.
car=Car(2,true);
// The copy another client would hold; it has no collider, as it is not in this client's world.
remote=Car(3,false);

// A Blue-team player with a 0.5 sphere, 8 units ahead of the car, to be rammed; its view id 4 is
// the one the tests pass as another driver.
GameObject enemyPlayer=Make("Enemy",new Vector3(0,1,8));
PhotonPlayer blue=new PhotonPlayer();
blue.customProperties["TeamName"]="Blue";
View(enemyPlayer,4,false,blue);
enemyPlayer.AddComponent<PlayerNetworkController>();
enemy=enemyPlayer.AddComponent<PlayerDamage>();
enemyPlayer.AddComponent<SphereCollider>();
enemyPlayer.SetActive(true);

GameObject helicopter=Make("Helicopter",new Vector3(20,10,0));
heli=helicopter.AddComponent<HelicopterBehaviour>();
heli.teamName="Blue";
heli.ModelRenderer=Make("Model",Vector3.zero,helicopter.transform).AddComponent<Renderer>();
Switcher(helicopter);
helicopter.SetActive(true);

// Radius 60 puts the near surface at z=40, giving rays sent ahead of the car something to hit.
GameObject target=Make("Target",new Vector3(0,0,100));
target.AddComponent<SphereCollider>().radius=60;
target.SetActive(true);
}

static void View (GameObject g,int viewID,bool mine,PhotonPlayer owner) {
PhotonView view=g.AddComponent<PhotonView>();
view.viewID=viewID;
view.isMine=mine;
view.owner=owner;
}

static void Switcher (GameObject g) {
TeamTextureSwitcher switcher=g.AddComponent<TeamTextureSwitcher>();
switcher.TeamA_Texture=new Texture2D{name="RedCamo"};
switcher.TeamB_Texture=new Texture2D{name="BlueCamo"};
switcher.TeamA_Color=new Color(1,0,0);
switcher.TeamB_Color=new Color(0,0,1);
}

/// <summary>
/// The Rigidbody lets the stub's physics move the car by the velocity its controller sets; the
/// engine sound sits under allAudioSources because KillOrStartEngine plays the AudioSources below
/// that object.
/// </summary>
static VehicleBehaviour Car (int viewID,bool mine) {
GameObject g=Make("Car",new Vector3(0,1,0));
View(g,viewID,mine,PhotonNetwork.player);
g.AddComponent<Rigidbody>();
RCCCarControllerV2 rcc=g.AddComponent<RCCCarControllerV2>();
rcc.FrontLeftWheelTransform=Make("FrontLeftWheel",new Vector3(-1,-0.5f,1),g.transform).transform;
rcc.FrontRightWheelTransform=Make("FrontRightWheel",new Vector3(1,-0.5f,1),g.transform).transform;
rcc.RearLeftWheelTransform=Make("RearLeftWheel",new Vector3(-1,-0.5f,-1),g.transform).transform;
rcc.RearRightWheelTransform=Make("RearRightWheel",new Vector3(1,-0.5f,-1),g.transform).transform;
rcc.allAudioSources=Make("EngineSounds",Vector3.zero,g.transform);
Make("EngineSound",Vector3.zero,rcc.allAudioSources.transform).AddComponent<AudioSource>();
VehicleBehaviour v=g.AddComponent<VehicleBehaviour>();
v.teamName="Red";
v.kind=new VehicleKind{name="Car"};
v.turret=Make("Turret",new Vector3(0,1,0),g.transform).transform;
v.ModelRenderer=Make("Model",Vector3.zero,g.transform).AddComponent<Renderer>();
v.CameraForwardOffset=8;
v.CameraVerticalOffset=3;
v.CrossHair=new Sprite();
v.ReloadClip=new AudioClip();
// Weapon 0 fires shells from two barrels, ten rounds a cycle; weapon 1 fires networked rockets
// from one barrel, two rounds a cycle.
v.Weapons.Add(Weapon(v.turret,false,0.1f,10,2));
v.Weapons.Add(Weapon(v.turret,true,0.5f,2,1));
g.AddComponent<VehicleDamage>();
Switcher(g);
// Only the owner's copy gets a collider, so rays and contacts meet a single car.
if(mine) g.AddComponent<SphereCollider>().radius=1.5f;
g.SetActive(true);
return v;
}

static VehicleWeaponSet Weapon (Transform turret,bool network,float fireRate,int ammo,int barrels) {
VehicleWeaponSet w=new VehicleWeaponSet{FireRate=fireRate,Cooldown=2,InstantiateOverNetwork=network,AmmoToSpendTilCooldown=ammo};
w.Projectile=(GameObject)Resources.Load(network ? "Rocket" : "Shell");
w.clip=network ? null : new AudioClip();
w.ShootPos=new Transform[barrels];
w.MuzzleFlashes=new GameObject[barrels];
for(int i=0; i<barrels; i++) {
// Barrels are one unit apart about the turret's centre: two give x=-0.5 and 0.5, one gives 0; each
// flash sits 0.1 ahead of its shoot point.
float x=i-0.5f*(barrels-1);
w.ShootPos[i]=Make("ShootPos",new Vector3(x,0,1.5f),turret).transform;
w.MuzzleFlashes[i]=Make("MuzzleFlash",new Vector3(x,0,1.6f),turret);
w.MuzzleFlashes[i].SetActive(false);
}
return w;
}

// One line is one frame's input: held keys (E, M, N, 1-9, Mouse0), axes as Vertical=1, MouseX=5,
// MouseY=-2, Scroll=1, and *N to repeat the frame N times.
public static string Step (string line) {
int frames=1;
// New sets each call release every key not on this line; Input.last keeps the previous frame's
// keys, so a key held across *N frames, or repeated on the next line, is pressed only on its first
// frame.
Input.keys=new HashSet<string>();
Input.axes=new Dictionary<string,float>();
foreach(string word in line.Split(' ',System.StringSplitOptions.RemoveEmptyEntries)) {
string[] axis=word.Split('=');
// A word with one '=' is an axis, Scroll mapped to Mouse ScrollWheel and MouseX to Mouse X;
// anything else is a held key. A malformed number throws FormatException.
if(word.StartsWith("*")) frames=int.Parse(word.Substring(1));
else if(axis.Length==2) Input.axes[axis[0]=="Scroll" ? "Mouse ScrollWheel" : axis[0].Replace("Mouse","Mouse ")]=float.Parse(axis[1]);
else Input.keys.Add(word);
}
for(int i=0; i<frames; i++) {
// At 0.02 s a frame, *50 is one second of game time.
Host.Frame(0.02f);
// The owner's state goes to the remote copy after each frame, as the network would carry it.
if(car!=null) {
// The stream is a queue, so the remote reads values in the order the owner wrote them.
PhotonStream stream=new PhotonStream{isWriting=true};
car.OnPhotonSerializeView(stream,new PhotonMessageInfo());
stream.isWriting=false;
remote.OnPhotonSerializeView(stream,new PhotonMessageInfo());
}
}
return "time="+Time.time.ToString("F2")+" driving="+car.IsBeingDriven+" camera="+VehicleDetector.instance.mode+" weapon="+car.Weapons.IndexOf(car.CurWeapon)
+" ammoSpent="+car.CurWeapon.CurAmmoSpent+" ammoLeft="+AmmoDisplay.instance.AmmoText.text+" reloading="+IngameInterface.instance.ReloadingSprite.enabled+" crosshair="+IngameInterface.instance.Crosshair.enabled
+" projectiles="+Object.FindObjectsOfType<Bullet>().Length+" turretYaw="+car.turret.eulerAngles.y.ToString("F0")+" car="+car.transform.position
+" player="+player.transform.position+" body="+player.GetComponentsInChildren<Renderer>()[0].enabled+" enemyHealth="+enemy.health
+" remote="+remote.transform.position+" remoteWeapon="+remote.Weapons.IndexOf(remote.CurWeapon)+" carAlive="+(car!=null);
}

}

/*
 * xUnit tests that play the example scene frame by frame and check entering, exiting, firing,
 * weapon choice, idle removal, team looks, ramming and network sync of vehicles. The constructor's
 * Load rebuilds the world through Host.NewScene, so each test starts from zero time and singletons
 * reset by Awake. At 0.02 s a frame, "*25" is half a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test loads the example's scene and plays frames through Example.Step, as `dotnet run` does.
public class VehicleTests {

/// <summary>
/// Taken at construction; after a second Load in a test it still points at the old car, so that
/// test uses Example.car.
/// </summary>
VehicleBehaviour car;

public VehicleTests () {
Example.Load();
car=Example.car;
}

// Waits out the engine start and the first 0.5 s, then presses E while looking at the car.
static void Enter () {
Example.Step("*60");
Example.Step("E");
}

static void Near (Vector3 expected,Vector3 actual) {
Assert.True((expected-actual).magnitude<0.01f,actual+"");
}

static Bullet[] Shots ()=>Object.FindObjectsOfType<Bullet>().Where(b=>b.doDamage).ToArray();

[Fact]
public void LastUIHandlerToWakeIsInstance () {
// A root GameObject is active, so AddComponent wakes it at once and its Awake is expected to
// replace the instance set during Load.
UIHandler later=new GameObject("Login").AddComponent<UIHandler>();
Assert.Same(later,UIHandler.instance);
}

[Fact]
public void TeamLookFollowsTeamOne () {
Assert.Equal("RedCamo",car.ModelRenderer.material.mainTexture.name);
Assert.Equal(new Color(1,0,0),car.ModelRenderer.material.color);
Assert.Equal("BlueCamo",Example.heli.ModelRenderer.material.mainTexture.name);
TeamTextureSwitcher switcher=car.GetComponent<TeamTextureSwitcher>();
Assert.False(switcher.enabled);
// With an empty team name, re-enabling the switcher sends OnEnable and is expected to give the
// Team B look.
car.teamName="";
switcher.enabled=true;
Assert.Equal("BlueCamo",car.ModelRenderer.material.mainTexture.name);
Assert.Equal(new Color(0,0,1),car.ModelRenderer.material.color);
}

[Fact]
public void StartTakesFirstWeaponAndShutsEngineAfterOneSecond () {
Example.Step("*30");
Example.Step("E");
Assert.Same(car.Weapons[0],car.CurWeapon);
Assert.Same(car.gameObject,car.kind.actor);
Assert.True(car.GetComponent<RCCCarControllerV2>().engineRunning);
Example.Step("*25");
Assert.False(car.GetComponent<RCCCarControllerV2>().engineRunning);
}

[Fact]
public void EnterNeedsHalfASecondSinceExitAndAnEmptySeat () {
Example.Step("*60");
// Resetting the timer refuses the next E at 0.02 s; 25 frames later it reads 0.54 s, past 0.5, and
// E enters.
VehicleDetector.instance.TimeSinceExittedVehicle=0;
Example.Step("E");
Assert.False(car.IsBeingDriven);
Example.Step("*25");
Example.Step("E");
Assert.True(car.IsBeingDriven);
Assert.Equal(CameraMode.VehicleChase,VehicleDetector.instance.mode);
Near(new Vector3(0,4,-8),Camera.main.transform.position);
Assert.True(IngameInterface.instance.Crosshair.enabled);
// Every transform of the car is expected on layer 2, which the stub's Raycast skips.
Assert.Equal(2,car.transform.GetComponentsInChildren<Transform>().Select(t=>t.gameObject.layer).Distinct().Single());
Assert.True(car.GetComponent<RCCCarControllerV2>().engineRunning);
Assert.False(Example.player.GetComponentsInChildren<Renderer>()[0].enabled);
Assert.False(VehicleDetector.instance.controller.enabled);
Assert.Same(Example.player,car.PlayerInside);

// A fresh scene where view 4, the enemy, already holds the seat, so E is expected not to enter.
Example.Load();
Example.car.NotifyEnterVehicle(4);
Enter();
Assert.False(Example.car.IsBeingDriven);
Assert.Equal(CameraMode.FPS,VehicleDetector.instance.mode);
Assert.Null(Example.car.PlayerInside);
}

[Fact]
public void TurretFollowsCameraYawAndAimPassesThroughCar () {
Enter();
// Mouse X of 10 times Sensitivity 2 turns the camera 20 degrees of yaw, which the turret is
// expected to match a frame later.
Example.Step("MouseX=10");
Example.Step("");
Assert.Equal(20,car.turret.eulerAngles.y,1);
// Looking down at the car, the shots still go on to the target beyond it.
Example.Step("MouseX=-10 MouseY=-10");
Example.Step("Mouse0 *10");
Assert.True(Shots()[0].transform.forward.z>0.9f);
}

[Fact]
public void NumberKeysPickAndMNStepWithinWeapons () {
Enter();
Example.Step("2");
Assert.Same(car.Weapons[1],car.CurWeapon);
Example.Step("M");
Assert.Same(car.Weapons[1],car.CurWeapon);
Example.Step("N");
Assert.Same(car.Weapons[0],car.CurWeapon);
}

[Fact]
public void FiringSpendsAmmoThenReloads () {
Enter();
// No shot in the first 4 frames; by the 7th, one per barrel of weapon 0.
Example.Step("Mouse0 *4");
Assert.Empty(Shots());
Example.Step("Mouse0 *3");
Bullet[] shots=Shots();
Assert.Equal(2,shots.Length);
Near(car.CurWeapon.ShootPos[0].position,shots[0].transform.position);
Assert.True(shots[0].transform.forward.z>0.99f);
Example.Step("Mouse0 *100");
Assert.Equal(10,Shots().Length);
Assert.True(IngameInterface.instance.ReloadingSprite.enabled);
Example.Step("2");
Example.Step("*30");
Assert.False(IngameInterface.instance.ReloadingSprite.enabled);
Assert.Equal(0,car.Weapons[0].CurAmmoSpent);
// Any curScreen other than -1 is expected to block firing, so the count stays at 10.
IngameInterface.instance.curScreen=0;
Example.Step("Mouse0 *30");
Assert.Equal(10,Shots().Length);
IngameInterface.instance.curScreen=-1;
Example.Step("Mouse0 *30");
Assert.Equal("Rocket(Clone)",Shots().Last().gameObject.name);
}

[Fact]
public void ExitAfterHalfASecondPutsPlayerBeside () {
Enter();
// E ten frames after entering, under 0.5 s, is refused; after 25 more it exits.
Example.Step("*10");
Example.Step("E");
Assert.True(car.IsBeingDriven);
Example.Step("*25");
Example.Step("E");
Assert.False(car.IsBeingDriven);
Near(new Vector3(-5,3,0),Example.player.transform.position);
Assert.Equal(CameraMode.FPS,VehicleDetector.instance.mode);
Assert.True(VehicleDetector.instance.controller.enabled);
Assert.True(Example.player.GetComponentsInChildren<Renderer>()[0].enabled);
Assert.False(IngameInterface.instance.Crosshair.enabled);
Assert.Null(car.PlayerInside);
}

[Fact]
public void EmptyCarIsDestroyedOnlyAfterBeingDriven () {
// 22 s idle before anyone drives: the car must survive.
Example.Step("*1100");
Assert.True(car!=null);
Enter();
Example.Step("*25");
Example.Step("E");
// Idle time starts again at each entry.
Example.Step("*500");
Example.Step("MouseX=45 MouseY=-13");
Example.Step("E");
Example.Step("*25");
Example.Step("E");
// The car is expected to last 19.8 s after the last exit and be gone by 20.2 s.
Example.Step("*990");
Assert.True(car!=null);
Example.Step("*20");
Assert.True(car==null);
}

[Fact]
public void RemoteCopyFollowsOwner () {
// The remote keeps a single weapon, so the owner's pick of weapon 2 is expected to leave it on
// that one.
Example.remote.Weapons.RemoveAt(1);
Enter();
car.teamName="Blue";
Example.Step("2 Vertical=1 *10");
Assert.Same(Example.remote.Weapons[0],Example.remote.CurWeapon);
Assert.Equal("Blue",Example.remote.teamName);
// The remote is expected to move forward but trail the owner.
Assert.InRange(Example.remote.transform.position.z,0.1f,car.transform.position.z);

PhotonStream stream=new PhotonStream{isWriting=true};
Tank(new[]{1f,2f},new[]{3f}).OnPhotonSerializeView(stream,new PhotonMessageInfo());
stream.isWriting=false;
VehicleBehaviour copy=Tank(new float[2],new float[1]);
copy.OnPhotonSerializeView(stream,new PhotonMessageInfo());
Assert.Equal(new[]{1f,2f},copy.GetComponent<RTCTankController>().rotationValueL);
Assert.Equal(new[]{3f},copy.GetComponent<RTCTankController>().rotationValueR);
}

static VehicleBehaviour Tank (float[] left,float[] right) {
GameObject g=new GameObject("Tank");
// Inactive so the track arrays are set before any Awake runs.
g.SetActive(false);
g.AddComponent<Rigidbody>();
RTCTankController tank=g.AddComponent<RTCTankController>();
tank.rotationValueL=left;
tank.rotationValueR=right;
VehicleBehaviour v=g.AddComponent<VehicleBehaviour>();
v.turret=g.transform;
g.SetActive(true);
return v;
}

[Theory]
[InlineData("Blue",0)]
[InlineData("Red",100)]
public void RammingHurtsOnlyEnemies (string team,float health) {
Example.enemy.GetComponent<PhotonView>().owner.customProperties["TeamName"]=team;
Enter();
// 100 frames at 4 units a second is 8 units, so the car's 1.5 sphere reaches the enemy's 0.5 one
// at z=6; only a Blue enemy is expected to lose its 100 health.
Example.Step("Vertical=1 *100");
Assert.Equal(health,Example.enemy.health,3);
}

[Fact]
public void EngineSoundIsCappedAtMaxVolume () {
Example.Step("");
Assert.Equal(car.MaxAudioVolume,car.GetComponentsInChildren<AudioSource>()[0].volume);
}

}

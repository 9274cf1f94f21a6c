// Stand-in for the Unity engine: the members the scripts call, plain physics, and the host's part of the
// engine loop (Host). Not the engine: nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N=System.Numerics;
#pragma warning disable 660,661

namespace UnityEngine {

public class Object {
public string name;
internal bool destroyed;

// Destroyed objects compare equal to null, as in Unity.
public static bool operator==(Object a,Object b)=>a is null||a.destroyed ? b is null||b.destroyed : ReferenceEquals(a,b);
public static bool operator!=(Object a,Object b)=>!(a==b);

// Clones a GameObject with copies of its components; the clone is active, as a prefab's is.
public static Object Instantiate (Object original,Vector3 position,Quaternion rotation) {
var source=(GameObject)original;
// Only the components are copied, shallowly, and the children are not cloned, unlike Unity, which
// copies the whole hierarchy.
var clone=new GameObject(source.name+"(Clone)"){layer=source.layer,activeSelf=false};
foreach(var c in source.components.Skip(1)) {
var copy=(Component)c.MemberwiseClone();
copy.gameObject=clone;
clone.components.Add(copy);
}
clone.transform.position=position;
clone.transform.rotation=rotation;
clone.SetActive(true);
return clone;
}

public static void Destroy (Object obj) {
// Destruction is immediate here, and a destroyed component stays in its object's list; Unity
// destroys at the end of the frame and removes the component.
obj.destroyed=true;
if(obj is GameObject g) {
Host.objects.Remove(g);
foreach(var c in g.components) c.destroyed=true;
foreach(Transform child in g.transform) Destroy(child.gameObject);
}
}

public static T[] FindObjectsOfType<T> ()=>Host.objects.Where(g=>g.activeInHierarchy).SelectMany(g=>g.components).OfType<T>().ToArray();
}

public class GameObject : Object {
public int layer;
public bool activeSelf=true;
public Transform transform;
internal List<Component> components=new List<Component>();

public GameObject (string name) {
this.name=name;
transform=new Transform{gameObject=this};
components.Add(transform);
Host.objects.Add(this);
}

public bool activeInHierarchy=>activeSelf&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy);

public void SetActive (bool value) {
bool was=activeInHierarchy;
activeSelf=value;
// Deactivating sends no OnDisable here, unlike Unity.
if(!was&&activeInHierarchy) Wake();
}

void Wake () {
foreach(var b in components.OfType<Behaviour>().ToList()) b.Wake();
foreach(Transform child in transform) if(child.gameObject.activeSelf) child.gameObject.Wake();
}

public T AddComponent<T> () where T:Component,new() {
var c=new T{gameObject=this};
components.Add(c);
if(activeInHierarchy&&c is Behaviour b) b.Wake();
return c;
}

public T GetComponent<T> () where T:class=>components.OfType<T>().FirstOrDefault();
public T GetComponentInParent<T> () where T:class=>GetComponent<T>()??transform.parent?.gameObject.GetComponentInParent<T>();
public T[] GetComponentsInChildren<T> ()=>components.OfType<T>().Concat(transform.children.SelectMany(t=>t.gameObject.GetComponentsInChildren<T>())).ToArray();

public void SendMessage (string methodName,object value) {
foreach(var b in components.OfType<Behaviour>().ToList()) b.Send(methodName,value);
}
}

public class Component : Object {
public GameObject gameObject;
public Transform transform=>gameObject.transform;
public T GetComponent<T> () where T:class=>gameObject.GetComponent<T>();
public T GetComponentInParent<T> () where T:class=>gameObject.GetComponentInParent<T>();
public T[] GetComponentsInChildren<T> ()=>gameObject.GetComponentsInChildren<T>();
}

public class Behaviour : Component {
bool on=true;
internal bool awoken,started;

public bool enabled {
get=>on;
set {
if(on==value) return;
on=value;
if(awoken&&gameObject.activeInHierarchy) Send(value?"OnEnable":"OnDisable");
}
}

internal void Wake () {
if(!awoken) {
awoken=true;
Send("Awake");
}
if(on) Send("OnEnable");
}

// Calls a message by name, as Unity does; an exception is logged and the loop goes on.
internal void Send (string message,params object[] args) {
var m=GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
try {
m?.Invoke(this,BindingFlags.DoNotWrapExceptions,null,m.GetParameters().Length==0?null:args,null);
} catch(System.Exception e) {
Debug.Log(e);
}
}
}

public class MonoBehaviour : Behaviour {
public void StartCoroutine (IEnumerator routine)=>Host.Run(new Host.Coroutine{owner=this,routine=routine});
public void StopAllCoroutines ()=>Host.coroutines.RemoveAll(c=>c.owner==this);
}

public class WaitForSeconds {
internal float seconds;
public WaitForSeconds (float seconds) {
this.seconds=seconds;
}
}

// The host's part of the engine: one call starts an empty scene, one call runs a frame.
public static class Host {
internal static List<GameObject> objects=new List<GameObject>();
internal static List<Coroutine> coroutines=new List<Coroutine>();
static int frame;

internal class Coroutine {
public MonoBehaviour owner;
public IEnumerator routine;
public float resumeAt;
public int frame;
}

public static void NewScene () {
objects.Clear();
coroutines.Clear();
Physics.touching.Clear();
Time.time=0;
Input.keys.Clear();
Input.last.Clear();
Input.axes.Clear();
}

// Runs a coroutine to its next yield.
internal static void Run (Coroutine c) {
coroutines.Remove(c);
if(c.owner.destroyed||!c.routine.MoveNext()) return;
c.resumeAt=Time.time+((c.routine.Current as WaitForSeconds)?.seconds??0);
c.frame=frame;
coroutines.Add(c);
}

public static void Frame (float deltaTime) {
frame++;
Time.deltaTime=deltaTime;
Time.time+=deltaTime;
var live=Object.FindObjectsOfType<MonoBehaviour>();
void All(string message) {
foreach(var b in live) if(b.enabled&&!b.destroyed) b.Send(message);
}
foreach(var b in live.Where(b=>b.enabled&&!b.started)) {
b.started=true;
b.Send("Start");
}
All("FixedUpdate");
Physics.Step(deltaTime);
All("Update");
foreach(var c in coroutines.ToList()) if(coroutines.Contains(c)&&c.frame<frame&&c.resumeAt<=Time.time+1e-4f) Run(c);
All("LateUpdate");
Input.last=new HashSet<string>(Input.keys);
}
}

public class Transform : Component, IEnumerable {
public Transform parent;
internal List<Transform> children=new List<Transform>();
public Vector3 localPosition;
Quaternion localRotation=Quaternion.identity;

public void SetParent (Transform p) {
Vector3 pos=position;
Quaternion rot=rotation;
parent?.children.Remove(this);
parent=p;
p?.children.Add(this);
position=pos;
rotation=rot;
}

public Vector3 position {
// Transforms here have no scale; Unity's do.
get=>parent==null?localPosition:parent.position+parent.rotation*localPosition;
set=>localPosition=parent==null?value:Quaternion.Inverse(parent.rotation)*(value-parent.position);
}

public Quaternion rotation {
get=>parent==null?localRotation:parent.rotation*localRotation;
set=>localRotation=parent==null?value:Quaternion.Inverse(parent.rotation)*value;
}

public Vector3 eulerAngles=>rotation.eulerAngles;
public Vector3 forward=>rotation*Vector3.forward;
public Vector3 right=>rotation*Vector3.right;
public Vector3 up=>rotation*Vector3.up;
public IEnumerator GetEnumerator ()=>children.ToList().GetEnumerator();
}

public struct Vector3 {
public float x,y,z;
public static readonly Vector3 zero=new Vector3(),up=new Vector3(0,1,0),right=new Vector3(1,0,0),forward=new Vector3(0,0,1);

public Vector3 (float x,float y,float z) {
this.x=x;
this.y=y;
this.z=z;
}

public static implicit operator N.Vector3(Vector3 v)=>new N.Vector3(v.x,v.y,v.z);
public static implicit operator Vector3(N.Vector3 v)=>new Vector3(v.X,v.Y,v.Z);
public static Vector3 operator+(Vector3 a,Vector3 b)=>(N.Vector3)a+(N.Vector3)b;
public static Vector3 operator-(Vector3 a,Vector3 b)=>(N.Vector3)a-(N.Vector3)b;
public static Vector3 operator*(Vector3 a,float d)=>(N.Vector3)a*d;
public float magnitude=>((N.Vector3)this).Length();
public static Vector3 Lerp (Vector3 a,Vector3 b,float t)=>N.Vector3.Lerp(a,b,t);
public override string ToString ()=>$"({x:F1}, {y:F1}, {z:F1})";
}

public struct Vector2 {
public static Vector2 zero;
}

// Unity's rotations are System.Numerics' with Euler angles applied Z, X, then Y, in degrees.
public struct Quaternion {
const float Deg=System.MathF.PI/180;
N.Quaternion q;
Quaternion (N.Quaternion q) {
this.q=q;
}

public static Quaternion identity=>new Quaternion(N.Quaternion.Identity);
public static Quaternion Euler (Vector3 e)=>new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y*Deg,e.x*Deg,e.z*Deg));
public static Quaternion LookRotation (Vector3 forward)=>Euler(new Vector3(-System.MathF.Asin(forward.y/forward.magnitude)/Deg,System.MathF.Atan2(forward.x,forward.z)/Deg,0));
public static Quaternion Lerp (Quaternion a,Quaternion b,float t)=>new Quaternion(N.Quaternion.Lerp(a.q,b.q,t));
public static Quaternion Inverse (Quaternion r)=>new Quaternion(N.Quaternion.Inverse(r.q));
public static Quaternion operator*(Quaternion a,Quaternion b)=>new Quaternion(a.q*b.q);
public static Vector3 operator*(Quaternion r,Vector3 v)=>N.Vector3.Transform(v,r.q);

public Vector3 eulerAngles {
get {
Vector3 f=this*Vector3.forward,r=this*Vector3.right,u=this*Vector3.up;
return new Vector3(Angle(System.MathF.Asin(Mathf.Clamp(-f.y,-1,1))),Angle(System.MathF.Atan2(f.x,f.z)),Angle(System.MathF.Atan2(r.y,u.y)));
}
}

static float Angle (float radians)=>(radians/Deg+360)%360;
}

public static class Mathf {
public const float Infinity=float.PositiveInfinity;
public static float Clamp (float value,float min,float max)=>value<min?min:value>max?max:value;
}

/// <summary>
/// No alpha channel, unlike Unity's Color.
/// </summary>
public record struct Color(float r,float g,float b) {
public static readonly Color white=new Color(1,1,1),cyan=new Color(0,1,1);
}

public class Texture2D : Object {}
public class Sprite : Object {}
public class AudioClip : Object {}

public class Material {
public Texture2D mainTexture;
public Color color=Color.white;
}

public class Renderer : Component {
public Material material=new Material();
public bool enabled=true;
}

public class Camera : Behaviour {
/// <summary>
/// The first enabled Camera here; Unity takes the enabled one tagged MainCamera.
/// </summary>
public static Camera main=>Object.FindObjectsOfType<Camera>().FirstOrDefault(c=>c.enabled);
}

public class AudioSource : Behaviour {
public AudioClip clip;
public float volume=1;
public bool isPlaying;
/// <summary>
/// Play only sets a flag and nothing is heard; the one-shot object is never removed here, unlike
/// Unity, which destroys it after the clip.
/// </summary>
public void Play ()=>isPlaying=true;
public void Stop ()=>isPlaying=false;

public static void PlayClipAtPoint (AudioClip clip,Vector3 position,float volume) {
var g=new GameObject("One shot audio");
g.transform.position=position;
var source=g.AddComponent<AudioSource>();
source.clip=clip;
source.volume=volume;
source.Play();
}
}

public class Rigidbody : Component {
public Vector3 velocity;
public RigidbodyConstraints constraints;
}

public enum RigidbodyConstraints { None, FreezeAll }

public class Collider : Component {
public bool enabled=true;
}

public class CharacterController : Collider {}

public class SphereCollider : Collider {
public float radius=0.5f;
}

public class Collision {
public GameObject gameObject;
}

public class RaycastHit {
public Vector3 point;
public Transform transform;
public float distance;
}

public static class Physics {
internal static HashSet<(SphereCollider,SphereCollider)> touching=new HashSet<(SphereCollider,SphereCollider)>();

// Rigidbodies move by their velocity unless frozen; spheres that come to overlap get OnCollisionEnter.
internal static void Step (float deltaTime) {
// No gravity here, unlike a Unity Rigidbody; only spheres touch, a collider's enabled flag is not
// checked and contacts come without any Rigidbody, all unlike Unity.
foreach(var r in Object.FindObjectsOfType<Rigidbody>()) if(r.constraints==RigidbodyConstraints.None) r.transform.position+=r.velocity*deltaTime;
var s=Object.FindObjectsOfType<SphereCollider>();
for(int i=0; i<s.Length; i++) for(int j=i+1; j<s.Length; j++) {
if((s[i].transform.position-s[j].transform.position).magnitude>=s[i].radius+s[j].radius) touching.Remove((s[i],s[j]));
else if(touching.Add((s[i],s[j]))) {
s[i].gameObject.SendMessage("OnCollisionEnter",new Collision{gameObject=s[j].gameObject});
s[j].gameObject.SendMessage("OnCollisionEnter",new Collision{gameObject=s[i].gameObject});
}
}
}

// Hits the nearest sphere in front of the origin, skipping layer 2 (Ignore Raycast).
public static bool Raycast (Vector3 origin,Vector3 direction,out RaycastHit hitInfo,float maxDistance) {
hitInfo=null;
N.Vector3 d=N.Vector3.Normalize(direction);
foreach(var s in Object.FindObjectsOfType<SphereCollider>()) {
N.Vector3 toCenter=s.transform.position-origin;
float along=N.Vector3.Dot(toCenter,d),disc=along*along-toCenter.LengthSquared()+s.radius*s.radius,t=along-System.MathF.Sqrt(disc);
if(s.enabled&&s.gameObject.layer!=2&&disc>=0&&t>=0&&t<=maxDistance&&(hitInfo==null||t<hitInfo.distance))
hitInfo=new RaycastHit{point=origin+(Vector3)(d*t),transform=s.transform,distance=t};
}
return hitInfo!=null;
}
}

// The host sets the keys held (by name: "E", "1", "Mouse0") and the axes each frame.
public static class Input {
public static HashSet<string> keys=new HashSet<string>();
public static Dictionary<string,float> axes=new Dictionary<string,float>();
internal static HashSet<string> last=new HashSet<string>();
public static bool GetKey (KeyCode key)=>keys.Contains(key+"");
public static bool GetKeyDown (KeyCode key)=>GetKeyDown(key+"");
public static bool GetKeyDown (string name)=>keys.Contains(name)&&!last.Contains(name);
public static float GetAxis (string axisName)=>axes.TryGetValue(axisName,out float v)?v:0;
public static bool GetMouseButton (int button)=>keys.Contains("Mouse"+button);
}

public enum KeyCode { E, M, N }

public static class Time {
public static float deltaTime,time;
}

public static class Debug {
public static void Log (object message)=>System.Console.WriteLine(message);
public static void DrawLine (Vector3 start,Vector3 end) {}
}

public static class Gizmos {
public static Color color;
public static void DrawWireSphere (Vector3 center,float radius) {}
public static void DrawLine (Vector3 from,Vector3 to) {}
}

public static class Cursor {
public static CursorLockMode lockState;
public static bool visible=true;
public static void SetCursor (Texture2D texture,Vector2 hotspot,CursorMode cursorMode) {}
}

public enum CursorLockMode { None, Locked }
public enum CursorMode { Auto }

public class HideInInspector : System.Attribute {}

public static class Resources {
public static Dictionary<string,Object> prefabs=new Dictionary<string,Object>();
/// <summary>
/// An unregistered name throws KeyNotFoundException here; Unity's Resources.Load returns null.
/// </summary>
public static Object Load (string path)=>prefabs[path];
}
}

namespace UnityEngine.UI {
public class Image : MonoBehaviour {
public Sprite sprite;
}

public class Text : MonoBehaviour {
public string text="";
}
}

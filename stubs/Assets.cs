// Stand-ins for the car and tank controller assets and the Control Freak input plug-in: the members the
// scripts call, with plain driving and input handed on to Input.
using System.Collections;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
public bool engineRunning;
public GameObject allAudioSources;
public Transform FrontLeftWheelTransform;
public Transform FrontRightWheelTransform;
public Transform RearLeftWheelTransform;
public Transform RearRightWheelTransform;

// While the engine runs the Vertical axis drives the car along forward, at up to 4 units a second.
void FixedUpdate () {
GetComponent<Rigidbody>().velocity=transform.forward*(engineRunning?Input.GetAxis("Vertical")*4:0);
}

public IEnumerator StartEngine () {
engineRunning=true;
yield break;
}

// Plays or stops the engine sounds to match engineRunning.
public void KillOrStartEngine () {
foreach(AudioSource sound in allAudioSources.GetComponentsInChildren<AudioSource>()) {
if(engineRunning) sound.Play();
else sound.Stop();
}
}
}

public class RTCTankController : MonoBehaviour {
public float[] rotationValueL;
public float[] rotationValueR;
}

public static class CFInput {
public static bool GetKeyDown (KeyCode key)=>Input.GetKeyDown(key);
public static bool GetKey (KeyCode key)=>Input.GetKey(key);
public static float GetAxis (string axisName)=>Input.GetAxis(axisName);
public static bool GetMouseButton (int button)=>Input.GetMouseButton(button);
}

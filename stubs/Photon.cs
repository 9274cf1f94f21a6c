// Stand-in for the Photon PUN network: one process and no peers, so an RPC runs on the sender's copy and
// the host carries a PhotonStream from an owner copy to a remote one.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Photon {
public class MonoBehaviour : UnityEngine.MonoBehaviour {
public PhotonView photonView=>GetComponent<PhotonView>();
}
}

public class PhotonView : MonoBehaviour {
public int viewID;
public bool isMine;
public PhotonPlayer owner;

public static PhotonView Find (int viewID)=>Object.FindObjectsOfType<PhotonView>().FirstOrDefault(v=>v.viewID==viewID);

// Calls the [PunRPC] methods of that name on this GameObject.
public void RPC (string methodName,PhotonTargets target,params object[] parameters) {
foreach(var b in gameObject.components.OfType<Behaviour>().ToList()) {
if(b.GetType().GetMethod(methodName)?.IsDefined(typeof(PunRPC),true)==true) b.Send(methodName,parameters);
}
}
}

public enum PhotonTargets { All, AllBuffered }

public class PunRPC : System.Attribute {}

public class PhotonStream {
public bool isWriting;
Queue<object> queue=new Queue<object>();
public void SendNext (object obj)=>queue.Enqueue(obj);
public object ReceiveNext ()=>queue.Dequeue();
}

public struct PhotonMessageInfo {}

public class PhotonPlayer {
public Hashtable customProperties=new Hashtable();
}

public static class PhotonNetwork {
public static PhotonPlayer player=new PhotonPlayer();
public static GameObject Instantiate (string prefabName,Vector3 position,Quaternion rotation,int group)=>(GameObject)Object.Instantiate(Resources.Load(prefabName),position,rotation);
public static void Destroy (GameObject targetGo)=>Object.Destroy(targetGo);
}

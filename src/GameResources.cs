using UnityEngine;

/// <summary>
/// Game-wide state; CursorLocked locks and hides the cursor, or frees and shows it.
/// </summary>
public class GameResources : MonoBehaviour {

public static GameResources instance;

public bool CursorLocked {
get { return Cursor.lockState==CursorLockMode.Locked; }
set {
Cursor.lockState=value ? CursorLockMode.Locked : CursorLockMode.None;
Cursor.visible=!value;
}
}

void Awake () {
instance=this;
}

}

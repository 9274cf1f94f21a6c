using UnityEngine;

/// <summary>
/// Shows the renderers below it while enabled and hides them while disabled.
/// </summary>
public class DynamicRendererBehaviour : MonoBehaviour {

void OnEnable () {
Show(true);
}

void OnDisable () {
Show(false);
}

void Show (bool show) {
foreach(Renderer model in GetComponentsInChildren<Renderer>()) {
model.enabled=show;
}
}

}

using UnityEngine;

/// <summary>
/// A helicopter's team and model, read by TeamTextureSwitcher.
/// </summary>
public class HelicopterBehaviour : MonoBehaviour {

public string teamName;
public Renderer ModelRenderer;

}

using UnityEngine;

/// <summary>
/// A texture view that stands as a button: the message box and the screenshot popup find their
/// buttons by this type, and the camera HUD buttons derive from it. Touches reach it through
/// GameGuiView as its touchType allows.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Button")]
public class GameGuiViewTextureButton : GameGuiViewTexture
{
}

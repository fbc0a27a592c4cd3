using UnityEngine;

/// <summary>
/// The prompt bubble over the main character's head (SceneViewId.Bubble); a camera switch hides
/// it.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Bubble")]
public class GameGuiViewTextureBubble : GameGuiViewTexture
{
}

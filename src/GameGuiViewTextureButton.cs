using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Button")]
public class GameGuiViewTextureButton : GameGuiViewTexture
{
}

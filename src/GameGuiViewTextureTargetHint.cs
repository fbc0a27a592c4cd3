using UnityEngine;

/// <summary>
/// A popup placed every frame at its target's screen position, offset by its configured position.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Popup - Target Hint")]
public class GameGuiViewTextureTargetHint : GameGuiViewTexturePopup
{
	public Transform target;
	
	protected override void UpdateContent()
	{
		if (target)
		{
			PlaceAtWorldPosition(target.position);
		}
		
		base.UpdateContent();
	}
}

using UnityEngine;

/// <summary>
/// A texture view that darkens by pressedBrightness while a touch it took is down.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Button")]
public class GameGuiViewTextureButton : GameGuiViewTexture
{
	public float pressedBrightness = 0.7f;
	
	public override bool TouchBegan(Vector2 pTouchPosition)
	{
		bool tmpTouched = base.TouchBegan(pTouchPosition);
		if (tmpTouched)
		{
			ShowPressed(true);
		}
		return tmpTouched;
	}
	
	public override void TouchEnded(bool pIsMoved)
	{
		base.TouchEnded(pIsMoved);
		ShowPressed(false);
	}
	
	private void ShowPressed(bool pPressed)
	{
		Color tmpColor = pPressed ? pressedBrightness * textureColor : textureColor;
		tmpColor.a = textureColor.a * fadeFactor;
		guiTexture.color = tmpColor;
	}
}

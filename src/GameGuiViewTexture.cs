using UnityEngine;
using System.Collections;

/// <summary>
/// A view drawn by its GUITexture: the pixel rect follows the view's position every frame and the
/// alpha is textureColor's times the fade factor. The colour is written only when the fade factor
/// changes, so a colour a caller sets on guiTexture stays until then.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture)")]
public class GameGuiViewTexture : GameGuiView
{
	public Texture2D texture;
	public Color textureColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);	// 0.5 is a GUITexture's neutral tint
	
	private float appliedFadeFactor = -1;
	
	public void UpdateTexture(Texture2D pTexture)
	{
		texture = pTexture;
		guiTexture.texture = texture;
	}
	
	public override void EnableEntry(bool pEnabled)
	{
		guiTexture.enabled = pEnabled;
	}
	
	public override IEnumerator Show()
	{
		EnableEntry(true);
		fadeFactor = 1;
		UpdateContent();
		
		// Run inline, so the routine stays with whoever started this one.
		IEnumerator tmpShowing = base.Show();
		while (tmpShowing.MoveNext())
		{
			yield return tmpShowing.Current;
		}
	}
	
	public override IEnumerator Hide()
	{
		IEnumerator tmpHiding = base.Hide();
		while (tmpHiding.MoveNext())
		{
			yield return tmpHiding.Current;
		}
		
		fadeFactor = 0;
		UpdateContent();
		EnableEntry(false);
	}
	
	protected override void InitContent()
	{
		base.InitContent();
		
		guiTexture.texture = texture;
		EnableEntry(state != UIViewState.Hide);
		// the rect and colour follow with the first update: a subclass's UpdateContent may read its children,
		// which InitChilds makes after this
		appliedFadeFactor = -1;
	}
	
	protected override void UpdateContent()
	{
		Vector2 tmpPosition = GetPositionRelativeRoot();
		guiTexture.pixelInset = new Rect(tmpPosition.x + areaPixel.x, tmpPosition.y + areaPixel.y, areaPixel.width, areaPixel.height);
		
		if (fadeFactor != appliedFadeFactor)
		{
			Color tmpColor = textureColor;
			tmpColor.a *= fadeFactor;
			guiTexture.color = tmpColor;
			appliedFadeFactor = fadeFactor;
		}
	}
	
	/// <summary>
	/// Centres the view on the screen point of pWorldPosition seen by the main camera; the view's
	/// configured position is kept as an offset from there.
	/// </summary>
	protected void PlaceAtWorldPosition(Vector3 pWorldPosition)
	{
		CameraBase tmpCamera = GameDirector.GetMainCamera();
		if (!tmpCamera)
		{
			return;
		}
		
		Vector3 tmpScreenPosition = tmpCamera.camera.WorldToScreenPoint(pWorldPosition);
		positionPixel.x = tmpScreenPosition.x - Screen.width * 0.5f + position.x * parentWidthPixel;
		positionPixel.y = tmpScreenPosition.y - Screen.height * 0.5f + position.y * parentHeightPixel;
		if (parentView)
		{
			positionPixel -= parentView.GetPositionRelativeRoot();
		}
	}
}

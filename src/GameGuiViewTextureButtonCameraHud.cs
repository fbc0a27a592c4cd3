/*
 * Swaps a button's texture for one picked by index from sceneButtonTextures, and enables touch
 * only when that slot holds a texture.
 */
using UnityEngine;

[AddComponentMenu("Game/UI/GUI View (Texture) - Button - Camera Hud")]
[RequireComponent(typeof(GUITexture))]
public class GameGuiViewTextureButtonCameraHud : GameGuiViewTextureButton 
{
	public Texture2D[]		sceneButtonTextures;
	
	public void switchButtonTexture(int pTextureId)
	{
		if(sceneButtonTextures 							== null) 
			return;
		if(sceneButtonTextures.Length					<= 0)
			return;
		
		// Out-of-range ids snap to the ends: with three textures, 5 picks index 2 and -1 picks 0.
		int crtTextureId								= Mathf.Clamp(pTextureId, 0, sceneButtonTextures.Length -1);
		texture											= sceneButtonTextures[crtTextureId];
		
		if(texture != null)
		{
			gameObject.GetComponent<GUITexture>().enabled			= true;
			touchType										= UITouchType.CanTouch;
		}
		else
		{
			gameObject.GetComponent<GUITexture>().enabled			= false;
			touchType										= UITouchType.None;
		}
		
		guiTexture.texture = texture;
	}
}

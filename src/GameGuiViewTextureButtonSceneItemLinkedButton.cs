using UnityEngine;

/// <summary>
/// A button that stands for a scene item: it registers itself as the item's linkedButton, so
/// SceneItemProfile.UnlockItem shows and hides it with the item, and it is off while the item is
/// locked.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Button - Scene Item Linked")]
public class GameGuiViewTextureButtonSceneItemLinkedButton : GameGuiViewTextureButton
{
	public SceneItemId linkedItemId;
	
	/// <summary>
	/// Switched on again by an unlock after the view tree was set up, the button shows itself
	/// when its parent is shown.
	/// </summary>
	void OnEnable()
	{
		if (initialized && (!parentView || parentView.IsShowed()))
		{
			StartCoroutine(Show());
		}
	}
	
	protected override void InitContent()
	{
		base.InitContent();
		
		SceneItemProfile tmpItemInfo = GameDirector.GetSceneItemInfo(linkedItemId);
		if (tmpItemInfo == null)
		{
			return;
		}
		
		tmpItemInfo.linkedButton = this;
		if (tmpItemInfo.itemLocked)
		{
			gameObject.SetActive(false);
		}
	}
}

/*
 * Stores one scene item's settings and saved data, with links to its live scene object and button;
 * UnlockItem sets the locked flag and shows or hides both links when they are present.
 */
using UnityEngine;

public class SceneItemProfile
{
	public string itemTag;
	
	public bool itemLocked = false;
	
	public string itemData;
	
	public GameSceneItem itemEntry = null;
	
	public bool itemCanTouch = true;
	
	public GameGuiViewTextureButtonSceneItemLinkedButton linkedButton = null;
	
	public CharacterCategory linkedCharacterCategoryType;
	
	public void UnlockItem(bool pIsUnlocked)
	{
		itemLocked = !pIsUnlocked;
		
		if (itemEntry)
		{
			itemEntry.gameObject.SetActive(pIsUnlocked);
		}
		
		if (linkedButton)
		{
			linkedButton.gameObject.SetActive(pIsUnlocked);
		}
	}
}

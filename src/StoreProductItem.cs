/*
 * A store product that unlocks a scene item; it counts as purchased when the base check passes and
 * the item is unlocked. Buying the RemoveAds item also calls GameData's RemoveAds.
 */
using UnityEngine;

public class StoreProductItem : StoreProduct
{
	public SceneItemId itemId;

	public override bool IsPurchased()
	{
		if (!base.IsPurchased())
		{
			return false;
		}
		
		return !GameDirector.IsSceneItemLocked(itemId);
	}
	
	public override void Purchase()
	{
		GameDirector.AddFlower(-costFlowerNum);
		GameDirector.UnlockSceneItem(itemId);
		if (itemId == SceneItemId.RemoveAds)
		{
			GameData.SharedData.RemoveAds();
		}
		
		base.Purchase();
	}
}

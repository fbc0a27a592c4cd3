/*
 * Buying deducts costFlowerNum flowers, removes ads, then runs the base purchase.
 */
using UnityEngine;

public class StoreProductRemoveAds : StoreProduct
{
	public SceneItemId itemId;
	
	/// <summary>
	/// Bought only if the base agrees and itemId is unlocked.
	/// </summary>
	public override bool IsPurchased()
	{
		if( !base.IsPurchased() ){
			return false;
		}
		
		return !GameDirector.IsSceneItemLocked( itemId );
	}
	
	public override void Purchase()
	{
		Debug.LogWarning ("StoreProductRemoveAds : StoreProduct");
		GameDirector.AddFlower( -costFlowerNum );
		GameData.SharedData.RemoveAds();
		base.Purchase();	
	}
}

using UnityEngine;

/// <summary>
/// An in-app product, bought with money through the store identifier: a flower pack, the
/// infinite flowers or the ad removal. localizedPrice comes from the store.
/// </summary>
public class StoreProductFlower : StoreProduct
{
	public int flowerQuantity;
	public string localizedPrice;
	
	public override bool IsPurchased()
	{
		if (!base.IsPurchased())
		{
			return false;
		}
		
		if (productId == ProductId.RemoveAds)
		{
			return GameData.SharedData.AdsIsRemoved;
		}
		
		return GameDirector.GetFlowerCount() == GameDirector.STATE_VALUE_FLOWER_INFINITE;
	}
	
	public override void Purchase()
	{
		if (productId == ProductId.RemoveAds)
		{
			GameData.SharedData.RemoveAds();
		}
		else if (flowerQuantity == GameDirector.STATE_VALUE_FLOWER_INFINITE)
		{
			GameDirector.SetFlowerCount(flowerQuantity);
		}
		else
		{
			GameDirector.AddFlower(flowerQuantity);
		}
		
		base.Purchase();
	}
}

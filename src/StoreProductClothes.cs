/*
 * A store product that unlocks a clothes category; it counts as purchased only when the base check
 * passes and the category is no longer locked. Purchase pays in flowers, unlocks, then runs the
 * base purchase.
 */
using UnityEngine;

public class StoreProductClothes : StoreProduct
{
	public CharacterCategory clothesCategory;

	public override bool IsPurchased()
	{
		if (!base.IsPurchased())
		{
			return false;
		}
		
		return !GameDirector.GetCharacterCategoryLockFlag(clothesCategory);
	}
	
	public override void Purchase()
	{
		GameDirector.AddFlower(-costFlowerNum);
		GameDirector.UnlockClothes(clothesCategory);
		
		base.Purchase();
	}
}

/*
 * A consumable store product that adds supplyQuantity to a supply's count. The supply profile is
 * fetched from GameDirector on first use and cached. GetRemainingQuantity returns 0 when no
 * profile exists.
 */
using UnityEngine;

public class StoreProductSupply : StoreProduct
{
	public SupplyId supplyId;
	public int supplyQuantity = 1;
	
	private SupplyProfile supplyInfo = null;
	
	public int GetRemainingQuantity()
	{
		if (supplyInfo == null)
		{
			supplyInfo = GameDirector.GetSupplyProfile(supplyId);
		}
		
		if (supplyInfo != null)
		{
			return supplyInfo.quantity;
		}
		
		return 0;
	}
	
	public override void Purchase()
	{
		GameDirector.AddFlower(-costFlowerNum);
		if (supplyInfo == null)
		{
			supplyInfo = GameDirector.GetSupplyProfile(supplyId);
		}
		// Adds to the current count, for example 3 held plus 1 gives 4.
		supplyInfo.UpdateQuantity(supplyInfo.quantity + supplyQuantity);
		
		base.Purchase();
	}
}

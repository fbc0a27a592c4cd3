/*
 * A purchase spends costFlowerNum flowers, adds one of foodId, then saves through the base.
 */
using UnityEngine;

public class StoreProductFood : StoreProduct
{
	public FoodId foodId;
	
	public override void Purchase()
	{
		GameDirector.AddFlower(-costFlowerNum);
		
		FoodProfile foodInfo = GameDirector.GetFoodProfile(foodId);
		foodInfo.UpdateQuantity(foodInfo.quantity + 1);
		
		base.Purchase();
	}
}

using UnityEngine;

public class StoreProductFood : StoreProduct
{
	public FoodId foodId;
	public int foodQuantity = 1;
	
	public override void Purchase()
	{
		GameDirector.AddFlower(-costFlowerNum);
		
		FoodProfile foodInfo = GameDirector.GetFoodProfile(foodId);
		foodInfo.UpdateQuantity(foodInfo.quantity + foodQuantity);
		
		base.Purchase();
	}
}

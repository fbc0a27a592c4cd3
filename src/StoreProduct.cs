using UnityEngine;

/// <summary>
/// A store product. Only a non-consumable product can be owned, and subclasses tell whether it
/// is; every purchase ends by saving the game data.
/// </summary>
public class StoreProduct
{
	public int costFlowerNum;
	
	internal ProductId productId;
	
	internal bool isConsumable;
	
	public virtual bool IsPurchased()
	{
		return !isConsumable;
	}
	
	public virtual void Purchase()
	{
		Debug.Log("store product purchased: " + productId + ", flowers: " + GameData.SharedData.GetFlowerCount());
		
		GameData.SharedData.SaveData();
	}
}

/*
 * Keeps one supply's quantity and writes it to PlayerPrefs under "supply_" plus the id's name when
 * UpdateQuantity changes it.
 */
using UnityEngine;

public class SupplyProfile
{
	public int quantity;
	
	private SupplyId id;
	
	internal SupplyProfile(SupplyId pId, int pQuantity)
	{
		id = pId;
		quantity = pQuantity;
	}
	
	public void UpdateQuantity(int pQuantity)
	{
		if (quantity == pQuantity)
		{
			return;
		}
		
		quantity = pQuantity;
		
		PlayerPrefs.SetInt("supply_" + id.ToString(), quantity);
	}
}

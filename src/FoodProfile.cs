/*
 * Holds one food's data and stock count. UpdateQuantity writes a changed count to PlayerPrefs
 * under a key built from the food id, and skips the write when the count is unchanged.
 * StateEffectProfile describes one state-value effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoodProfile
{
	public FoodType type;
	
	public FoodId id;
	
	public string name;
	
	public int quantity;
	
	public string modelName;
	
	public List<StateEffectProfile> effects;
	
	public float effectUpdateTime;
	
	public CharacterFaceState faceState;
	
	public float faceChangeStartTime;
	
	public float faceChangeDuration = 1.0f;
	
	public void UpdateQuantity(int pQuantity)
	{
		if (quantity == pQuantity)
		{
			return;
		}
		
		quantity = pQuantity;
		
		PlayerPrefs.SetInt("food_" + id.ToString(), quantity);
	}
}

public class StateEffectProfile
{
	public StateValueType effectType;
	
	public bool isDirectEffect;
	
	public float effectValue;
	
	public float directEffectLimitValue;
}

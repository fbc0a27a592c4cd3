/*
 * Checks eating. One Water is taken from the stored count and energy goes from 100 to about 140.
 * With none left, the alert's Yes takes her to the storeroom's food. Back in the bedroom, energy
 * falls over 30 seconds.
 */
using UnityEngine;
using Xunit;

public class EatFoodTests
{
	[Fact]
	public void SheEatsOneOfTheFoodOnceAndWithNoneLeftIsSentToTheStore()
	{
		Steps.She(SceneId.Bedroom);
		StateValue energy = GameDirector.GetStateValueObject(StateValueType.Energy);
		energy.UpdateValue(100f, false);
		FoodProfile water = GameDirector.GetFoodProfile(FoodId.Water);
		int left = water.quantity;
		Steps.Do("run GameActionCharacterEatFood foodId=Water", "wait 1.5");
		Assert.Equal(left - 1, PlayerPrefs.GetInt("food_Water"));
		Assert.Equal(140f, energy.GetValue(), 0.5f);
		water.UpdateQuantity(0);
		Steps.Do("run GameActionCharacterEatFood foodId=Water", "alert Yes", "wait 3");
		Assert.Equal(SceneId.Storeroom, GameDirector.GetCurrSceneId());
		Assert.Equal(ProductType.Food, GameDirector.GetExpectedProductType());
		TestHost.Enter(SceneId.Bedroom);
		float before = energy.GetValue();
		Host.Execute("wait 30");
		Assert.True(energy.GetValue() < before);
	}
}

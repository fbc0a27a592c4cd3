/*
 * Buys store products with flowers through the host's buy command and checks what each kind of
 * product does. The first test pays for clothing, an item, a supply and a food out of 1000
 * flowers. The second removes ads, spending the whole 200-flower balance.
 */
using UnityEngine;
using Xunit;

// Store products bought with flowers, through the host's `buy` (the store scene's part).
public class StoreProductTests
{
	[Fact]
	public void BuyingTakesThePriceAndUnlocksOrStocks()
	{
		TestHost.Boot();
		// Spawning a button linked to the clock gives the clock a linked button, which stays
		// inactive until the clock is bought.
		Host.Execute("spawn GameGuiViewTextureButtonSceneItemLinkedButton linkedItemId=Clock");
		SceneItemProfile clock = GameDirector.GetSceneItemInfo(SceneItemId.Clock);
		Assert.False(clock.linkedButton.gameObject.activeSelf);
		StoreProduct yoga = GameDirector.GetProductProfile(ProductId.Clothes_Yoga);
		Assert.False(yoga.IsPurchased());
		int seeds = GameDirector.GetSupplyProfile(SupplyId.TulipRedSeed).quantity;
		int water = GameDirector.GetFoodProfile(FoodId.Water).quantity;
		GameDirector.SetFlowerCount(1000);

		foreach (string curr in new[] { "Clothes_Yoga", "Item_Clock", "Supply_TulipRed", "Food_Water" })
		{
			Host.Execute("buy " + curr);
		}

		// Prices of 300, 200, 30 and 20 leave 450, which is also written to player prefs.
		Assert.Equal(1000 - 300 - 200 - 30 - 20, GameDirector.GetFlowerCount());
		Assert.Equal(450, PlayerPrefs.GetInt("flower_count"));
		Assert.True(yoga.IsPurchased());
		Assert.False(GameDirector.GetCharacterCategoryLockFlag(CharacterCategory.Yoga));
		Assert.True(GameDirector.GetProductProfile(ProductId.Item_Clock).IsPurchased());
		Assert.True(clock.linkedButton.gameObject.activeSelf);
		Assert.Equal(seeds + 1, GameDirector.GetSupplyProfile(SupplyId.TulipRedSeed).quantity);
		Assert.Equal(water + 1, GameDirector.GetFoodProfile(FoodId.Water).quantity);
		// A supply adds one to its stock and is not marked purchased.
		Assert.False(GameDirector.GetProductProfile(ProductId.Supply_TulipRed).IsPurchased());
	}

	[Fact]
	public void RemovingAdsStopsTheInterstitialAndOwnsTheInAppRemovalToo()
	{
		TestHost.Boot();
		Assert.Contains("InterstitialShow", TestHost.Logged(() => TestHost.Enter(SceneId.Bedroom)));
		GameDirector.SetFlowerCount(200);

		Host.Execute("buy RemoveAds");

		Assert.Equal(0, GameDirector.GetFlowerCount());
		Assert.True(GameData.SharedData.AdsIsRemoved);
		Assert.True(GameDirector.GetProductProfile(ProductId.RemoveAds).IsPurchased());
		Assert.True(GameDirector.GetAllFlowerProducts()["doll.remove_ads"].IsPurchased());
		// Entering a scene logged an interstitial before the purchase and logs none after it.
		Assert.DoesNotContain("InterstitialShow", TestHost.Logged(() => TestHost.Enter(SceneId.Bathroom)));
	}
}

/*
 * Each test boots, drives purchases through host commands, Android callback messages or Unibiller
 * calls, and then checks three things. These are the result recorded by the main loading
 * indicator, the flower count (100 after boot) and the owned items. Products are named "doll."
 * plus the Unibiller item id.
 */
using System;
using UnityEngine;
using Xunit;

// In-app purchases through GameLoadingIndicator and the billing stand-in (unpaid unless a test marks it paid).
public class InAppPurchaseTests
{
	/// <summary>
	/// This reads the result of the latest request made through the main loading indicator.
	/// </summary>
	static StoreKitProductRequestResult Result()
	{
		return GameDirector.GetMainLoadingIndicator().GetStoreKitProductRequestResult();
	}

	/// <summary>
	/// The lookup uses the Unibiller id without the "doll." prefix and gives null when no item
	/// matches.
	/// </summary>
	static PurchasableItem Item(string pId)
	{
		return Array.Find(Unibiller.AllPurchasableItems, curr => curr.Id == pId);
	}

	[Fact]
	public void AFlowerPackIsGrantedOnlyWhenPaid()
	{
		TestHost.Boot();
		Host.Execute("store");
		Assert.Equal("$29.99", GameDirector.GetAllFlowerProducts()["doll.flower_infinite"].localizedPrice);

		// a restore that reports before the purchase reads its answer leaves the answer as it is
		Unibiller.onPurchaseCancelled += curr => Unibiller.restoreTransactions();
		// Nothing is marked paid yet, so this purchase is cancelled, and the handler above then
		// starts a restore.
		Host.Execute("buy doll.flower_2000");
		Assert.Equal(StoreKitProductRequestResult.Cancelled, Result());
		Assert.Equal(100, GameDirector.GetFlowerCount());

		Unibiller.MarkPaidForTest("flower_2000");
		Host.Execute("buy doll.flower_2000");
		Assert.Equal(StoreKitProductRequestResult.Success, Result());
		// 100 from boot plus 2000 from the pack gives 2100.
		Assert.Equal(2100, GameDirector.GetFlowerCount());
		Assert.True(GameDirector.GetTouchEnable);
	}

	[Fact]
	public void NothingIsSoldUnknownOffThePhoneOrBeforeBillingIsReadyAndNonConsumablesOnce()
	{
		TestHost.Boot();
		Unibiller.MarkPaidForTest("flower_2000");
		Host.Execute("buy doll.flower_100");
		// Only flower_2000 is marked paid, so a request for doll.flower_100 ends with NonContent.
		Assert.Equal(StoreKitProductRequestResult.NonContent, Result());

		Application.platform = RuntimePlatform.WindowsEditor;
		Host.Execute("buy doll.flower_2000");
		Host.Execute("wait 4");
		// The platform is set back before the asserts, so the rest of the test runs as on Android
		// again.
		Application.platform = RuntimePlatform.Android;
		Assert.Equal(StoreKitProductRequestResult.Failed, Result());
		Assert.Equal(100, GameDirector.GetFlowerCount());

		Unibiller.MarkPaidForTest("flower_infinite");
		Host.Execute("buy doll.flower_infinite");
		Host.Execute("buy doll.flower_infinite");
		Assert.Equal(StoreKitProductRequestResult.Success, Result());
		Assert.Equal(1, Unibiller.GetPurchaseCount(Item("flower_infinite")));
		Assert.Equal(GameDirector.STATE_VALUE_FLOWER_INFINITE, GameDirector.GetFlowerCount());
		Assert.True(GameDirector.GetAllFlowerProducts()["doll.flower_infinite"].IsPurchased());
		// infinite flowers stay infinite when spent
		Host.Execute("buy Clothes_Yoga");
		Assert.True(GameDirector.GetProductProfile(ProductId.Clothes_Yoga).IsPurchased());
		Assert.Equal(GameDirector.STATE_VALUE_FLOWER_INFINITE, GameDirector.GetFlowerCount());

		// a loading indicator whose start has not yet initialised the billing
		GameLoadingIndicator fresh = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("loading_indicator"))).GetComponent<GameLoadingIndicator>();
		// The coroutine runs on the main indicator, because the fresh indicator has had no frame
		// for its start to run.
		GameDirector.GetMainLoadingIndicator().StartCoroutine(fresh.PurchaseStoreKitProduct("doll.flower_2000", 1));
		Assert.Equal(StoreKitProductRequestResult.Failed, fresh.GetStoreKitProductRequestResult());
		Assert.Equal(0, Unibiller.GetPurchaseCount(Item("flower_2000")));
	}

	[Fact]
	public void RestoreGrantsOwnedNonConsumablesAndEnds()
	{
		TestHost.Boot();
		// bought before this install: the store owns them, the game does not
		Unibiller.MarkPaidForTest("remove_ads");
		Unibiller.MarkPaidForTest("flower_2000");
		Unibiller.initiatePurchase(Item("remove_ads"));
		// Calling Unibiller directly records the purchases in the store but bypasses the game, so
		// ads are not removed yet.
		Unibiller.initiatePurchase(Item("flower_2000"));
		Assert.False(GameData.SharedData.AdsIsRemoved);

		Host.Execute("restore");

		Assert.Equal(StoreKitProductRequestResult.Success, Result());
		Assert.True(GameData.SharedData.AdsIsRemoved);
		// The restore gives back the ad removal only. The consumable flower pack is not granted
		// again, so the count stays at 100.
		Assert.Equal(100, GameDirector.GetFlowerCount());
		Assert.True(GameDirector.GetTouchEnable);
	}

	[Fact]
	public void AndroidBillingMessagesSetTheResult()
	{
		TestHost.Boot();
		GameObject indicator = GameDirector.GetMainLoadingIndicator().gameObject;

		// The messages call the indicator's handlers by name, as the Android billing plugin would.
		indicator.SendMessage("AndroidPurchaseCancelled", "doll.flower_2000");
		Assert.Equal(StoreKitProductRequestResult.Cancelled, Result());
		indicator.SendMessage("AndroidRestoreFinished");
		// A restore that finishes after a cancel leaves NonContent.
		Assert.Equal(StoreKitProductRequestResult.NonContent, Result());
		indicator.SendMessage("AndroidPurchaseSuccessful", "doll.flower_2000");
		Assert.Equal(StoreKitProductRequestResult.Success, Result());
		Assert.Equal(2100, GameDirector.GetFlowerCount());
		indicator.SendMessage("AndroidRestoreFailed", "no connection");
		Assert.Equal(StoreKitProductRequestResult.Failed, Result());
	}
}

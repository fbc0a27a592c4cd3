/*
 * Checks two bedroom items. The CD phonograph's open state must survive a pause and restart; the
 * go-store action must ask first and switch to the storeroom only on Yes. The test also checks
 * that vigor drains over time in the bedroom.
 */
using UnityEngine;
using Xunit;

public class ItemOpenCloseTests
{
	/// <summary>
	/// Playing means the item is open, its first child is active and its "play" clip is running;
	/// all three must hold.
	/// </summary>
	static bool Playing()
	{
		GameSceneItemCDPhonograph cd = Object.FindObjectOfType<GameSceneItemCDPhonograph>();
		return cd.IsOpened() && cd.transform.GetChild(0).gameObject.activeSelf && cd.animation.IsPlaying("play");
	}

	[Fact]
	public void ThePhonographsNotesStayOnOverARestartAndTheGoStoreQuestionOpensTheStore()
	{
		Steps.She(SceneId.Bedroom);
		GameDirector.UnlockSceneItem(SceneItemId.CD);
		Steps.Do("spawn GameSceneItemCDPhonograph", "run GameActionItemOpenClose itemId=CD");
		Assert.True(Playing());
		Host.Execute("run GameActionItemOpenClose itemId=CD open=false");
		Assert.False(Playing() || Object.FindObjectOfType<GameSceneItemCDPhonograph>().transform.GetChild(0).gameObject.activeSelf);
		// The phonograph is opened again before "pause" saves, so the reboot below must restore it
		// as playing.
		Steps.Do("run GameActionItemOpenClose itemId=CD", "pause");
		Host.Boot();
		TestHost.Enter(SceneId.Bedroom);
		Host.Execute("spawn GameSceneItemCDPhonograph");
		Assert.True(Playing());

		Steps.Do("run GameActionGoStore", "alert No", "wait 3");
		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
		Steps.Do("run GameActionGoStore defaultProductType=Food", "alert Yes", "wait 3");
		// On Yes, the scene and the product type to show are checked together in one string.
		Assert.Equal("Storeroom Food", GameDirector.GetCurrSceneId() + " " + GameDirector.GetExpectedProductType());
		TestHost.Enter(SceneId.Bedroom);
		float before = GameDirector.GetStateValueObject(StateValueType.Vigor).GetValue();
		Host.Execute("wait 30");
		// Thirty seconds in the bedroom must leave vigor lower than when the test entered.
		Assert.True(GameDirector.GetStateValueObject(StateValueType.Vigor).GetValue() < before);
	}
}

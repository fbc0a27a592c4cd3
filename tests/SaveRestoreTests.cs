/*
 * Changes the game state and pauses to save, then reboots. The state covers an open wardrobe,
 * flowers, a lemon quantity, an unlocked CD item, unlocked Yoga clothes worn by the character, and
 * energy. After the reboot it checks that each value comes back.
 */
using UnityEngine;
using Xunit;

public class SaveRestoreTests
{
	[Fact]
	public void WhatIsSavedOnPauseComesBackAtTheNextStart()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		Host.Execute("spawn GameSceneItem itemId=Wardrobe");
		Host.Execute("run GameActionItemOpenClose itemId=Wardrobe");
		GameDirector.AddFlower(7);
		int flowers = GameDirector.GetFlowerCount();
		GameDirector.GetFoodProfile(FoodId.Lemon).UpdateQuantity(9);
		GameDirector.UnlockSceneItem(SceneItemId.CD);
		GameDirector.UnlockClothes(CharacterCategory.Yoga);
		GameDirector.GetMainCharacter().UpdateCategory(CharacterCategory.Yoga);
		GameDirector.GetStateValueObject(StateValueType.Energy).UpdateValue(120f, false);
		// Pausing saves the state that the reboot on the next line reads back.
		Host.Execute("pause");

		Host.Boot();
		TestHost.Enter(SceneId.Bedroom);
		// The wardrobe is spawned again so its saved open state can be read.
		Host.Execute("spawn GameSceneItem itemId=Wardrobe");

		Assert.True(GameDirector.GetSceneItemInfo(SceneItemId.Wardrobe).itemEntry.IsOpened());
		Assert.Equal(flowers, GameDirector.GetFlowerCount());
		Assert.Equal(9, GameDirector.GetFoodProfile(FoodId.Lemon).quantity);
		Assert.False(GameDirector.IsSceneItemLocked(SceneItemId.CD));
		Assert.False(GameDirector.GetCharacterCategoryLockFlag(CharacterCategory.Yoga));
		Assert.Equal(CharacterCategory.Yoga, GameDirector.GetMainCharacter().GetCategory());
		// A small drop below 120 between pause and reboot is allowed.
		Assert.InRange(GameDirector.GetStateValueObject(StateValueType.Energy).GetValue(), 119f, 120f);
	}
}

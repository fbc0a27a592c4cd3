/*
 * Checks the guess present popup. While it shows, play is held and neither the chocolate nor the
 * date is kept. Once it is hidden, the chocolate count rises by one in memory and in PlayerPrefs,
 * the date is today, and play resumes.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GuessPresentTests
{
	[Fact]
	public void TheChocolateAndTheDateAreKeptOnlyOnceThePopupCloses()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		FoodProfile chocolate = GameDirector.GetFoodProfile(FoodId.Chocolate);
		int count = chocolate.quantity;

		Host.Execute("call ShowGuessPresentPopup");
		Host.Execute("wait 1");
		GameGuiViewTexturePopupPresent popup = Object.FindObjectOfType<GameGuiViewTexturePopupPresent>();
		Assert.True(popup.IsShowed());
		Assert.False(GameDirector.IsGamePlaying());
		Assert.Equal(count, chocolate.quantity);
		Assert.False(PlayerPrefs.HasKey("last_date_present_guess"));
		Steps.Do("touch 48 576", "wait 3");

		Host.Execute("hide Popup_PresentChocolate");
		Host.Execute("wait 1");
		Assert.False(popup);
		Assert.Equal(count + 1, chocolate.quantity);
		Assert.Equal(count + 1, PlayerPrefs.GetInt("food_Chocolate"));
		Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString("last_date_present_guess"));
		Assert.True(GameDirector.IsGamePlaying());
	}
}

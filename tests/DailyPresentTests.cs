using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DailyPresentTests
{
	// A resume while playing checks again: nothing more the same day, the streak grows after a present yesterday and
	// restarts at 1 after a gap; flowers and date are kept only when the popup closes.
	[Fact]
	public void ResumeChecksAgainWithTheStreakGrowingOnConsecutiveDaysAndRestartingAfterAGap()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		Host.Execute("pause");
		Host.Execute("resume");
		Host.Execute("wait 1");
		Assert.Null(Object.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>());

		ResumeOnNextDay(-1, 3, 4);
		ResumeOnNextDay(-3, 4, 1);
	}

	static void ResumeOnNextDay(int pLastDay, int pDays, int pExpectedDays)
	{
		PlayerPrefs.SetString("last_date_present_per_day", DateTime.Now.AddDays(pLastDay).ToShortDateString());
		PlayerPrefs.SetInt("continuous_days_present_per_day", pDays);
		int flowers = GameDirector.GetFlowerCount();
		Host.Execute("pause");
		Host.Execute("resume");
		Host.Execute("wait 1");
		GameGuiViewTexturePopupDailyPresent popup = Object.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>();
		Assert.True(popup.IsShowed());
		Assert.True(popup.GetChildViewById("day" + pExpectedDays).IsShowed());
		Assert.False(popup.GetChildViewById("day" + (pExpectedDays + 1)).IsShowed());

		// a resume while the popup holds play off shows no second one
		Host.Execute("pause");
		Host.Execute("resume");
		Host.Execute("wait 1");
		Assert.Single(Object.FindObjectsOfType(typeof(GameGuiViewTexturePopupDailyPresent)));
		Assert.Equal(flowers, GameDirector.GetFlowerCount());

		// the mask keeps a tap on the HUD's back button from the scene
		Steps.Do("touch 48 576", "wait 3");
		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
		Host.Execute("key escape");
		Host.Execute("wait 1");
		Assert.False(popup);
		Assert.Equal(flowers + GameData.SharedData.GetDailyPresentQuantity(pExpectedDays), GameDirector.GetFlowerCount());
		Assert.Equal(pExpectedDays, PlayerPrefs.GetInt("continuous_days_present_per_day"));
		Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString("last_date_present_per_day"));
	}
}

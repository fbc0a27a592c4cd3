/*
 * Tests boot the game through the test host and check what start-up does. One test switches to the
 * bedroom, where the day-one present popup must show and hold play. Pressing escape must close the
 * popup, add the displayed quantity to the flower count and resume play. The other reads the start
 * log per Android version. The assembly attribute makes the tests run one at a time, since they
 * all share the static GameDirector and Host.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HostBootTests
{
	[Fact]
	public void BootThroughTheHostReachesTheBedroomWithTheDailyPresent()
	{
		TestHost.Boot();
		int flowers = GameDirector.GetFlowerCount();

		Host.Execute("run GameActionSceneSwitch sceneId=Bedroom");
		Host.Execute("wait 3");

		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
		GameGuiViewTexturePopupDailyPresent popup = Object.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>();
		Assert.True(popup.IsShowed());
		Assert.True(popup.GetChildViewById("day1").IsShowed());
		Assert.False(popup.GetChildViewById("day2").IsShowed());
		int present = GameData.SharedData.GetDailyPresentQuantity(1);
		Assert.Equal("+ " + present, ((GameGuiViewText)popup.GetChildViewById("flower_present")).text);
		Assert.False(GameDirector.IsGamePlaying());

		Host.Execute("key escape");
		Host.Execute("wait 1");

		// Unity's bool conversion on an object is false once it is destroyed, so this passes only
		// if escape destroyed the popup.
		Assert.False(popup);
		Assert.Equal(flowers + present, GameDirector.GetFlowerCount());
		Assert.True(GameDirector.IsGamePlaying());
	}

	// The plugin setup the director does at start, as the game's log shows it.
	static string StartLog(string pOperatingSystem)
	{
		return TestHost.Logged(() => TestHost.Boot(pOperatingSystem: pOperatingSystem));
	}

	[Fact]
	public void TextToSpeechAndTheAlertThemeStartFromAndroid4On()
	{
		string log = StartLog("Android OS 10 / API-29");
		Assert.Contains("EtceteraAndroid.initTTS", log);
		Assert.Contains("EtceteraAndroid.setAlertDialogTheme 2", log);

		// Android 2.3.7 at API level 10 is below the Android 4 cut-off in the test name, so no
		// text-to-speech setup is logged.
		Assert.DoesNotContain("EtceteraAndroid.initTTS", StartLog("Android OS 2.3.7 / API-10"));
	}
}

/*
 * Tests run promotion sequences, the more-apps and for-parents buttons, and check the result
 * through the game log, the touch flag and widget positions. "show more games." in the log marks
 * that the more-games action ran. "AppShelfShow" marks that the shelf opened, which happens only
 * after the "shelf" command has readied it.
 */
using UnityEngine;
using Xunit;

// The promotion question, the app shelf, the more-apps and for-parents buttons.
public class PromotionTests
{
	// The promotion question, then the more-games action, in one sequence run as a scene event runs it; the answer picked.
	static string RunPromotion(PromotionAppId pId, string pAnswer)
	{
		GameActionCollectionSERIARY sequence = Steps.Seq("Non");
		Steps.Child<GameActionGetPromotionApp>(sequence).promotionId = pId;
		Steps.Child<GameActionMoreGamesShow>(sequence);
		// One frame is stepped before the run, and one after it, so the sequence is set up and the
		// alert opens.
		Engine.Step();
		return TestHost.Logged(() =>
		{
			Assert.True(GameDirector.RunAction(sequence));
			Engine.Step();
			Assert.True(EtceteraAndroid.IsAlertShowing);
			Host.Execute("alert " + pAnswer);
			// The one-second wait gives the rest of the sequence time to run before the log is
			// read.
			Host.Execute("wait 1");
		});
	}

	[Fact]
	public void RightNowOpensTheStoreAddressAndStopsTheSequence()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Main);

		string log = RunPromotion(PromotionAppId.PaintMyDress, "Right now");

		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.appone", log);
		// The more-games action never logs, so "Right now" stopped the sequence after opening the
		// store page.
		Assert.DoesNotContain("show more games.", log);
	}

	[Fact]
	public void NotNowGoesOnAndTheShelfShowsOnlyWhenReady()
	{
		TestHost.Boot();

		string log = RunPromotion(PromotionAppId.TallenorPrincess, "Not now");

		Assert.DoesNotContain("OpenURL", log);
		Assert.Contains("show more games.", log);
		// "Not now" lets the sequence go on to the more-games action. With the shelf not ready
		// yet, that action still does not open it.
		Assert.DoesNotContain("AppShelfShow", log);
		Host.Execute("shelf");
		Assert.Contains("AppShelfShow moreApps", TestHost.Logged(() => Host.Execute("run GameActionMoreGamesShow")));
	}

	[Fact]
	public void MoreAppsSlidesInOnMainOnceTheShelfIsReadyAndOutOnASwitch()
	{
		TestHost.Boot();
		Transform anchor = GameMoreAppsShow.SharedController.targetMoreAppParent.transform;
		UITexture forParent = GameForParentUIController.ForParentUIController.selfUIWidget;
		TestHost.Enter(SceneId.Main);
		// Before the shelf is ready, the more-apps anchor sits at -100, below view.
		Assert.Equal(-100f, anchor.localPosition.y);

		Host.Execute("shelf");
		Host.Execute("wait 1");
		// One second after the shelf is ready, the anchor has slid up to 50.
		Assert.Equal(50f, anchor.localPosition.y);

		TestHost.Enter(SceneId.Bedroom);
		Assert.Equal(-100f, anchor.localPosition.y);
		// Leaving Main moves the anchor back down and hides the for-parents widget; returning to
		// Main restores both.
		Assert.Equal(0f, forParent.alpha);

		TestHost.Enter(SceneId.Main);
		Assert.Equal(50f, anchor.localPosition.y);
		Assert.Equal(1f, forParent.alpha);

		// a second more-apps button goes away without taking the touches with it when pressed
		GameObject copy = (GameObject)Object.Instantiate(Resources.Load("more_apps_ui"));
		Engine.Step();
		UIEventListener button = UIEventListener.Get(copy.transform.GetChild(0).GetChild(0).gameObject);
		button.Press(true);
		button.Press(false);
		Host.Execute("wait 1");
		// The copy's button is pressed and released, and a second later touches must be enabled
		// again.
		Assert.True(GameDirector.GetTouchEnable);
	}

	[Fact]
	public void ForParentsShowsTheLanguagesTextureAndOpensThePrivacyPageWithTouchesOffForAFrame()
	{
		TestHost.Boot(pLanguage: SystemLanguage.Chinese);
		UITexture widget = GameForParentUIController.ForParentUIController.selfUIWidget;
		Assert.Equal("ui_texture_for_parent_zh", widget.mainTexture.name);
		UIEventListener button = widget.GetComponent<UIEventListener>();

		button.Press(true);
		Assert.False(GameDirector.GetTouchEnable);
		Assert.Contains("OpenURL http://kidsgames.example/PrivacyPolicy.html", TestHost.Logged(() => button.Press(false)));
		// Touches stay off through the release that opens the privacy page and come back on after
		// one more frame.
		Assert.False(GameDirector.GetTouchEnable);
		Engine.Step();
		Assert.True(GameDirector.GetTouchEnable);

		TestHost.Boot();
		Assert.Equal("ui_texture_for_parent_en", GameForParentUIController.ForParentUIController.selfUIWidget.mainTexture.name);
	}

	[Fact]
	public void APromotionWithNoIdEndsItsSequence()
	{
		TestHost.Boot();
		Assert.True(GameDirector.RunAction(Steps.Run("GameActionGetPromotionApp")));
		// With no promotion id, the action still runs and returns true but shows no alert.
		Assert.False(EtceteraAndroid.IsAlertShowing);
	}
}

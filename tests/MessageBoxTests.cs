/*
 * Checks the message box on both paths. On Android the native alert answers with the picked button
 * text, or an empty string when cancelled. On other platforms an in-game box shows one or two
 * buttons and answers with the touched one.
 */
using UnityEngine;
using Xunit;

public class MessageBoxTests
{
	[Fact]
	public void OnAndroidTheNativeAlertAnswersThePickedButtonOrEmptyWhenCancelled()
	{
		TestHost.Boot();
		// a finger down before the alert opens lifts while it is open
		Input.SetTouches(new Touch(0, new Vector2(480, 320), Vector2.zero, TouchPhase.Began));
		// This frame registers the touch as begun before the alert opens, so its end arrives while
		// the alert is showing.
		Engine.Step();
		Host.Execute("call ShowMessageBox Info Buy? No Yes");
		Assert.True(EtceteraAndroid.IsAlertShowing);
		Input.SetTouches(new Touch(0, new Vector2(480, 320), Vector2.zero, TouchPhase.Ended));
		// The logged frame must hold no exception when a touch that began before the alert ends
		// during it.
		Assert.DoesNotContain("Exception", TestHost.Logged(Engine.Step));
		// the alert is modal: a tap does not reach the game
		Assert.DoesNotContain("Exception", TestHost.Logged(() => Host.Execute("touch 480 320")));
		Host.Execute("alert Yes");
		Assert.Equal("Yes", GameDirector.GetMessageBoxClickedButtonText());

		Host.Execute("call ShowMessageBox Info Hello OK");
		// "Yes" is not a button of this one-button box, so the alert stays open until the cancel.
		Host.Execute("alert Yes");
		Assert.True(EtceteraAndroid.IsAlertShowing);
		Host.Execute("alert cancel");
		Assert.Equal("", GameDirector.GetMessageBoxClickedButtonText());
	}

	[Fact]
	public void OnOtherPlatformsTheInGameBoxShowsOneOrTwoButtonsAndAnswersTheTouchedOne()
	{
		TestHost.Boot();
		// Rebooting on WindowsEditor switches from the native alert to the in-game box.
		Host.Boot(pPlatform: RuntimePlatform.WindowsEditor);
		Host.Execute("call ShowMessageBox Info Buy? No Yes");
		GameGuiViewTextureMessageBox box = Object.FindObjectOfType<GameGuiViewTextureMessageBox>();
		Assert.True(box.IsShowed());
		Assert.Equal("Buy?", ((GameGuiViewText)box.GetChildViewById("message")).text);
		// In the two-button layout this point hits button two, whose text is "Yes".
		Host.Execute("touch 595 224");
		Assert.Equal("Yes", GameDirector.GetMessageBoxClickedButtonText());
		Assert.True(box.IsHided());

		// one button, centred: nothing where button two was
		Host.Execute("call ShowMessageBox Info Hello OK");
		Assert.Null(box.GetChildViewById("button2"));
		// With one button centred, the old button-two spot hits nothing and the box stays open;
		// the centre at 480 hits OK.
		Host.Execute("touch 595 224");
		Assert.True(box.IsShowed());
		Host.Execute("touch 480 224");
		Assert.Equal("OK", GameDirector.GetMessageBoxClickedButtonText());
		Assert.True(box.IsHided());
	}
}

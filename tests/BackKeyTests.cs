/*
 * Checks the back key as pressed through Host. Escape steps back one scene at a time to Main and
 * quits there. Over a showing daily present, escape closes the popup before it leaves the scene.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BackKeyTests
{
	[Fact]
	public void BackGoesToTheSceneBeforeThenToMainAndQuitsThere()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		TestHost.Enter(SceneId.Dressingroom);

		Host.Execute("key escape");
		Assert.True(GameDirector.IsSceneIniting);
		Host.Execute("wait 2");
		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
		Host.Execute("key escape");
		Host.Execute("wait 2");
		Assert.Equal(SceneId.Main, GameDirector.GetCurrSceneId());
		Assert.Contains("Application.Quit", TestHost.Logged(() => Host.Execute("key escape")));
	}

	[Fact]
	public void BackClosesThePresentFirstAndWaitsForTheFingerUp()
	{
		TestHost.Boot();
		Host.Execute("run GameActionSceneSwitch sceneId=Bedroom");
		Host.Execute("wait 3");
		GameGuiViewTexturePopupDailyPresent present = Object.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>();
		// A finger held on the screen as escape comes up keeps the popup open.
		Input.SetTouches(new Touch(0, Vector2.zero, Vector2.zero, TouchPhase.Stationary));
		Input.SetKeyUp(KeyCode.Escape);
		Host.Execute("wait 1");
		Assert.True(present.IsShowed());
		Host.Execute("key escape");
		Host.Execute("wait 1");
		Assert.False(present);
		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
	}
}

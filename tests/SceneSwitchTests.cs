/*
 * The first test follows a scene switch. It checks that the switch starts the scene init and
 * disables touches, fades fully out, loads the Transition level then the target, and fades back in
 * with play resumed. The second test carries energy across rooms and falls back from an unknown
 * scene. It checks that the character's state and the camera survive a trip, and that a pending
 * interstitial ad holds the load and running sequences until the ad ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneSwitchTests
{
	[Fact]
	public void SwitchFadesOutLoadsThroughTransitionAndInitsTheScene()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		List<string> levels = new List<string>();
		Action<string> build = Engine.SceneBuilder;
		// The wrapper records each level name and then calls the original builder, so loading
		// still happens.
		Engine.SceneBuilder = n => { levels.Add(n); build(n); };
		GameLoadingIndicator indicator = GameDirector.GetMainLoadingIndicator();

		Host.Execute("run GameActionSceneSwitch sceneId=Bathroom");
		Assert.True(GameDirector.IsSceneIniting);
		Assert.False(GameDirector.GetTouchEnable);
		// At first, the switch only starts the init and disables touches; the current scene is
		// still Bedroom.
		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
		Host.Execute("wait 0.5");
		Assert.Equal(1f, indicator.fadeAlpha);
		Host.Execute("wait 1");

		Assert.Equal(new[] { "Transition", "Bathroom" }, levels);
		Assert.Equal(SceneId.Bathroom, GameDirector.GetCurrSceneId());
		Assert.Equal(0f, indicator.fadeAlpha);
		Assert.True(GameDirector.GetTouchEnable && !GameDirector.IsSceneIniting && GameDirector.IsGamePlaying());
	}

	[Fact]
	public void EnergyCarriesOverRoomsUnknownGoesBackHeldCharacterAndCameraStayAndTheLoadHoldsSequencesAndAds()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		StateValue energy = GameDirector.GetStateValueObject(StateValueType.Energy);
		energy.UpdateValue(200f, false);
		TestHost.Enter(SceneId.Dressingroom);
		// Energy set to 200 in the bedroom reads 300 in the dressing room.
		Assert.Equal(300f, energy.GetValue());
		TestHost.Enter(SceneId.Unknown);
		// Entering SceneId.Unknown sends the game back to Bedroom, where energy reads 199 to 200
		// again.
		Assert.Equal(SceneId.Bedroom, GameDirector.GetCurrSceneId());
		Assert.InRange(energy.GetValue(), 199f, 200f);

		GameSceneCharacter character = GameDirector.GetMainCharacter();
		character.SetState(CharacterState.Sleeping);
		Host.Execute("run GameActionSceneSwitchCamera cameraType=Wash");
		TestHost.Enter(SceneId.Bathroom);
		// The bathroom hides the character and uses the main camera; back in the bedroom she is
		// still sleeping under the wash camera.
		Assert.True(!character.gameObject.activeSelf && GameDirector.GetMainCamera().cameraType == SceneCameraType.Main);
		TestHost.Enter(SceneId.Bedroom);
		Assert.True(character.gameObject.activeSelf && character.GetState() == CharacterState.Sleeping);
		Assert.Equal(SceneCameraType.Wash, GameDirector.GetMainCamera().cameraType);

		TallenorAdRewardController ads = TallenorAdRewardController.SharedController;
		ads.interstitialReady = true;
		GameObject delay = Steps.Run("GameActionDelaySeconds seconds=3").gameObject;

		Host.Execute("run GameActionSceneSwitch sceneId=Bathroom");
		Host.Execute("wait 2");
		// While the ready interstitial has not ended, the 3-second delay object still exists after
		// 2 seconds and the scene is still loading.
		Assert.True(delay && GameDirector.IsSceneIniting);
		ads.mInterstitialEnd = true;
		Host.Execute("wait 1.5");
		// Once the ad ends, the delay finishes and is destroyed, which Unity's bool conversion
		// reports as false, and the scene init completes.
		Assert.False(delay || GameDirector.IsSceneIniting);
	}
}

/*
 * Plays the character's rock-paper-scissors prepare animation through the base play-animation
 * action. Unless it was interrupted, it then zooms the main camera by a distance of 3, hides the
 * left and right HUD views and shows the RPS popup. The show-result action undoes these steps once
 * a round is decided.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu ("Game/Action/Character RPS Prepare")]
public class GameActionCharacterRPSPrepare : GameActionCharacterPlayAnimation {

	protected override IEnumerator ActionProcess (int paramName = -1)
	{
		if (characterAnimationType != CharacterAnimation.RPS_Prepare) {
			characterAnimationType = CharacterAnimation.RPS_Prepare;
		}
		yield return StartCoroutine (base.ActionProcess (paramName));
	}

	protected override void Finished (int paramName = -1)
	{
		if (!interrupted) {
			// move camera to original position
			CameraBase currCamera = GameDirector.GetMainCamera ();
			currCamera.ZoomByDistance (3f);
			
			// hide left hud
			SceneViewProfile viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.HudLeft);
			StartCoroutine (viewInfo.viewEntry.Hide ());

			// hide right hud
			viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.HudRight);
			StartCoroutine (viewInfo.viewEntry.Hide ());

			// show popup Rock Paper Scissors
			viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.Popup_RPS);
			StartCoroutine (viewInfo.viewEntry.Show ());
		}
		// This runs whether or not the action was interrupted, so the base cleanup always happens.
		base.Finished (paramName);
	}
	
}

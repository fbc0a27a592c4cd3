/*
 * Moves the character on or off a swing scene item. Turning on plays the enter animation and then
 * starts the swing; turning off stops the swing first and then plays the exit animation. On
 * finish, the main camera follows the character's root bone while swinging and is released
 * otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu ("Game/Action/Character Swing")]
public class GameActionCharacterSwing : GameActionCharacterPlayAnimation {

	public SceneItemId			swingId = SceneItemId.Swing;
	public bool					swingOn = true;
	
	private GameSceneItemSwing	swing;
	
	protected override void Init ()
	{
		base.Init ();
	
		var swingItemInfo = GameDirector.GetSceneItemInfo (swingId);
		// With no such item, swing stays null and only the animations and camera change.
		if (swingItemInfo != null) {
			swing = (GameSceneItemSwing)swingItemInfo.itemEntry;
		}
	}
	
	protected override IEnumerator ActionProcess (int paramName = -1)
	{
		GameDirector.ShowHints (character.name + ": swing.");

		if (swingOn) {
			characterAnimationType = CharacterAnimation.Swing_Enter;
			yield return StartCoroutine (base.ActionProcess (paramName));
			if (swing) {
				swing.StartSwing (); 
			}
		} else {
			if (swing) {
				swing.StopSwing ();
			}
			characterAnimationType = CharacterAnimation.Swing_Exit;
			yield return StartCoroutine (base.ActionProcess (paramName));
		}
	}
	
	protected override void Finished (int paramName)
	{
		if (swingOn) {
			GameDirector.FocusMainCameraToTarget (character.GetRootBone ());
		} else {
			GameDirector.UnfocusMainCamera ();
		}
		
		base.Finished (paramName);
	}
	
}

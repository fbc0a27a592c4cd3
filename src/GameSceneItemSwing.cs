/*
 * Plays one named clip on the item's animation, looping it from StartSwing until StopSwing halts
 * it.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Scene/Swing")]
public class GameSceneItemSwing : GameSceneItem
{
	public string swingAnimName = "swing";
	
	/// <summary>
	/// The swing loops its clip until StopSwing.
	/// </summary>
	public void StartSwing()
	{
		AnimationState tmpState = animation[swingAnimName];
		// Set on every start, so the clip repeats whatever its own wrap mode is.
		tmpState.wrapMode = WrapMode.Loop;
		tmpState.speed = 1;
		animation.Play(swingAnimName);
	}
	
	public void StopSwing()
	{
		animation.Stop(swingAnimName);
	}
}

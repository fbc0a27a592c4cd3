/*
 * Plays one round of rock-paper-scissors between the main character and the player's hand. The
 * player's hand comes from the inspector field or, when that is Unknown, from the director's
 * stored expected guess; the character's hand is random. A first phase plays the play animation
 * with a spawned hand item, and then the outcome is worked out. Unless the round is a draw, the
 * popup, HUDs and camera are restored, and a second phase plays the result animation. A draw
 * leaves the character in the RPSing state with the popup shown again for another round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu ("Game/Action/Character RPS ShowResult")]
public class GameActionCharacterRPSShowResult : GameAction {

	/// <summary>
	/// Unknown means the hand is taken from the director; any other value is also stored back as
	/// the expected guess.
	/// </summary>
	public MiniGameItemType			playerHandType;

	/// <summary>
	/// Set in Init to the director's main character; both animation phases run on it.
	/// </summary>
	private GameSceneCharacter		character;

	protected override void Init ()
	{
		base.Init ();
		character = GameDirector.GetMainCharacter ();
	}
		
	protected override IEnumerator ActionProcess (int paramName = -1)
	{
		MiniGameItemType 		currPlayerHandType = playerHandType;
		
	    if(currPlayerHandType == MiniGameItemType.Unknown) {
			currPlayerHandType = GameDirector.GetExpectedGuessItemType ();
	    }
		else {
			// Stores the configured hand so later reads of the expected guess see the same value.
			GameDirector.SetExpectedGuessItemType (currPlayerHandType);
		}

		CharacterAnimation		characterAnimationType = CharacterAnimation.RPS_Play;
		MiniGameActionType		gameActionType = MiniGameActionType.Unknown;
	   	// Random.Range with int arguments excludes the upper bound, so 0, 1 and 2 each pick one
	   	// hand with equal chance.
	   	switch(Random.Range (0,3)) {
	   	case 0:
			gameActionType = MiniGameActionType.RPS_ShowRock;
	   		break;
	   	case 1:
			gameActionType = MiniGameActionType.RPS_ShowPaper;
			break;
	   	default:
			gameActionType = MiniGameActionType.RPS_ShowScissors;
	   		break;
	   	}
		
		GameDirector.ShowHints (character.name + " RPS play : " + gameActionType + "-" + currPlayerHandType);

		GameDirector.LoadCharacterGuessGameAnimation (character.GetCategory (), gameActionType, characterAnimationType);
		var itemName = GameDirector.GetCharacterGuessGameAnimationAdditiveItemName (character.GetCategory (), gameActionType, characterAnimationType);
     	// The item resource name depends on the character's category and its chosen hand; the item
     	// spawns at the character's pose and is destroyed after the play phase.
     	var item = Instantiate(Resources.Load(itemName), character.transform.position, character.transform.rotation) as GameObject;
		
		// Waits for the play animation's length; time does not count while suspended.
		AnimationState characterAnimState = character.PlayAnimation (characterAnimationType, true);
		// Any hand other than rock or paper, including an Unknown returned by the director, plays
		// the third clip.
		switch(currPlayerHandType) {
		case MiniGameItemType.HandRock: 
	   		item.animation.Play("shitou");
		 	break;
		case MiniGameItemType.HandPaper:
	   		item.animation.Play("bu");
			break;
		default:
	   		item.animation.Play("jiandao");
			break;
		}
		
		// Counts fixed-step time until the clip length is reached; frames that carry an event and
		// suspended frames add nothing. For example, a 1.2 s clip at a 0.02 s fixed step ends
		// after 60 counted steps. Each event is consumed by resetting it to Non.
		float time = 0;
		while (!interrupted && time < characterAnimState.length) {
			yield return new WaitForFixedUpdate ();
			switch (actionEvent) {
			case ActionExecutionEvent.Non:
				if (!suspended) time += Time.fixedDeltaTime;
				break;
			case ActionExecutionEvent.Interrupt:
				interrupted = true;
				actionEvent = ActionExecutionEvent.Non;
				break;
			case ActionExecutionEvent.Suspend:
				// Setting the clip speed to 0 keeps the animation in step with the paused timer.
				characterAnimState.speed = 0;
				suspended = true;
				actionEvent = ActionExecutionEvent.Non;
				break;
			case ActionExecutionEvent.Resume:
				characterAnimState.speed = 1;
				suspended = false;
				actionEvent = ActionExecutionEvent.Non;
				break;
			}
		}
		// Reached even when interrupted, so the clip, the loaded animation and the spawned item
		// are always released.
		character.StopAnimation (characterAnimState, true);
		GameDirector.UnloadCharacterGuessGameAnimation (character.GetCategory (), gameActionType, characterAnimationType);
		item.animation.Stop ();
		Destroy (item);
		
		// The outcome is named from the character's side: a player rock against a shown paper
		// gives RPS_Win, and the same hand on both sides gives RPS_Draw.
		characterAnimationType = CharacterAnimation.RPS_ShowResult;
    	switch(currPlayerHandType) {
		case MiniGameItemType.HandRock: 
	    	switch(gameActionType) {
		    case MiniGameActionType.RPS_ShowRock: 
			   	gameActionType = MiniGameActionType.RPS_Draw;
			    break;
			case MiniGameActionType.RPS_ShowPaper:
			   	gameActionType = MiniGameActionType.RPS_Win;
		        break;
			default:
			   	gameActionType = MiniGameActionType.RPS_Lose;
	    	    break;
	    	}
		    break;
		case MiniGameItemType.HandPaper:
	    	switch(gameActionType) {
		    case MiniGameActionType.RPS_ShowRock: 
			   	gameActionType = MiniGameActionType.RPS_Lose;
			    break;
			case MiniGameActionType.RPS_ShowPaper:
				gameActionType = MiniGameActionType.RPS_Draw;
	            break;
			default:
			   	gameActionType = MiniGameActionType.RPS_Win;
	    	    break;
	    	}
			break;
		default:
	    	switch(gameActionType) {
		    case MiniGameActionType.RPS_ShowRock: 
			   	gameActionType = MiniGameActionType.RPS_Win;
			    break;
			case MiniGameActionType.RPS_ShowPaper:
			   	gameActionType = MiniGameActionType.RPS_Lose;
	            break;
			default:
			   	gameActionType = MiniGameActionType.RPS_Draw;
	    	    break;
	    	}
			break;
	   	}
		
		// Only a decided round restores the HUDs and the camera; a draw keeps the popup layout for
		// the replay.
		if (gameActionType != MiniGameActionType.RPS_Draw) {
			// hide popup show rock paper scissors
			SceneViewProfile viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.Popup_RPS);
			StartCoroutine (viewInfo.viewEntry.Hide ());

			// show left hud
			viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.HudLeft);
			StartCoroutine (viewInfo.viewEntry.Show ());

			// show right hud
			viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.HudRight);
			StartCoroutine (viewInfo.viewEntry.Show ());

			// zoom camera back
			CameraBase currCamera = GameDirector.GetMainCamera ();
			currCamera.ZoomResume ();
		}
		
		GameDirector.ShowHints (character.name + " RPS show result : " + gameActionType);
		GameDirector.LoadCharacterGuessGameAnimation (character.GetCategory (), gameActionType, characterAnimationType);
		characterAnimState = character.PlayAnimation (characterAnimationType, true);
		
		time = 0;
		// Uses the same timing and event handling as the play phase.
		while (!interrupted && time < characterAnimState.length) {
		yield return new WaitForFixedUpdate ();
			switch (actionEvent) {
			case ActionExecutionEvent.Non:
				if (!suspended) time += Time.fixedDeltaTime;
				break;
			case ActionExecutionEvent.Interrupt:
				interrupted = true;
				actionEvent = ActionExecutionEvent.Non;
				break;
			case ActionExecutionEvent.Suspend:
				characterAnimState.speed = 0;
				suspended = true;
				actionEvent = ActionExecutionEvent.Non;
				break;
			case ActionExecutionEvent.Resume:
				characterAnimState.speed = 1;
				suspended = false;
				actionEvent = ActionExecutionEvent.Non;
				break;
			}
		}
		character.StopAnimation (characterAnimState, true);
		GameDirector.UnloadCharacterGuessGameAnimation (character.GetCategory (), gameActionType, characterAnimationType);
		
		// A draw puts the character back into the RPSing state and shows the popup again so the
		// player can pick another hand; any other result returns the character to Normal.
		if (gameActionType == MiniGameActionType.RPS_Draw) {
			character.SetState (CharacterState.RPSing);

			SceneViewProfile viewInfo = GameDirector.GetSceneViewInfo (SceneViewId.Popup_RPS);
			StartCoroutine (viewInfo.viewEntry.Show ());
		} else {
			character.SetState (CharacterState.Normal);
		}

		// Reached whether the phases ran to their end or were interrupted.
		Finished (paramName);
	}	
}

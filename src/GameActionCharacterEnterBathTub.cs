/*
 * Moves the main character into the bath tub. It plays the curtain-pulling animation under a
 * fixed-update timer that reacts to interrupt, suspend and resume events. Unless interrupted, it
 * then switches the character to the bathed category, opens the tub item and places the character
 * on the tub road point. Init looks up the tub item and point once, and each stays null if it is
 * not found.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Character Enter BathTub")]
public class GameActionCharacterEnterBathTub : GameAction
{
	public SceneItemId bathTubId = SceneItemId.BathTub;
	
	public SceneRoadPointId bathTubRoadPointId = SceneRoadPointId.BathTub;
	
	private GameSceneCharacter character;

	private GameSceneItem bathTub;
	
	private Transform bathTubPoint;
	
	protected override void Init()
	{
		base.Init();
		
		character = GameDirector.GetMainCharacter();
		
		SceneItemProfile itemInfo = GameDirector.GetSceneItemInfo(bathTubId);
		if (itemInfo != null)
		{
			bathTub = itemInfo.itemEntry;
		}
		
		GameObject pointObj = GameObject.FindWithTag(GameDirector.GetSceneRoadPointTag(bathTubRoadPointId));
		if (pointObj)
		{
			bathTubPoint = pointObj.transform;
		}
	}
	
	protected override IEnumerator ActionProcess(int paramName = -1)
	{
		GameDirector.ShowHints(character.name + ": enter bath tub.");
		
		// Prepare bath. [Start]
		AnimationState characterAnimState = character.PlayAnimation(CharacterAnimation.PullBathCurtain);
		float time = 0f;
		// Elapsed time grows by fixedDeltaTime only while no event is pending and the action is
		// not suspended, so a suspend freezes both the clip and the timer.
		while (!interrupted && time < characterAnimState.length)
		{
			yield return new WaitForFixedUpdate();
			
			switch (actionEvent)
			{
			case ActionExecutionEvent.Non:
				if (!suspended) time += Time.fixedDeltaTime;
				break;
				
			case ActionExecutionEvent.Interrupt:
				interrupted = true;
				
				actionEvent = ActionExecutionEvent.Non;
				break;
				
			case ActionExecutionEvent.Suspend:
				characterAnimState.speed = 0f;
				
				suspended = true;
				
				actionEvent = ActionExecutionEvent.Non;
				break;
				
			case ActionExecutionEvent.Resume:
				characterAnimState.speed = 1f;
				
				suspended = false;
				
				actionEvent = ActionExecutionEvent.Non;
				break;
			}
		}
		character.StopAnimation(characterAnimState);
		// Prepare bath. [End]
		
		if (!interrupted)
		{
			// The two quarter-second waits space out the category change, the tub opening and the
			// move; Open runs alongside and is not awaited.
			yield return new WaitForSeconds(0.25f);
			
			character.UpdateCategory(CharacterCategory.Bathed);
			StartCoroutine(bathTub.Open());
			
			yield return new WaitForSeconds(0.25f);
			
			character.transform.position = bathTubPoint.position;
			character.transform.rotation = bathTubPoint.rotation;
		}
		
		Finished(paramName);
	}
}

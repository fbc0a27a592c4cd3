/*
 * Puts the main character to bed by playing the sleep animation alongside the bed item's opening.
 * If the bed is mid-transition, neither open nor closed, it first stops the bed and waits until it
 * reports a rest state. The animation loop passes interrupt, suspend and resume on to the bed as
 * Stop, Pause and Resume.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Character Go To Bed")]
public class GameActionCharacterGoToBed : GameAction
{
	private GameSceneCharacter character;

	private GameSceneItemBed bedItem;
	
	protected override void Init()
	{
		base.Init();
		
		character = GameDirector.GetMainCharacter();
		
		SceneItemProfile itemInfo = GameDirector.GetSceneItemInfo(SceneItemId.Bed);
		if (itemInfo != null)
		{
			bedItem = (GameSceneItemBed)itemInfo.itemEntry;
		}
	}
	
	protected override IEnumerator ActionProcess(int paramName = -1)
	{
		GameDirector.ShowHints(character.name + ": go to bed.");
		
		// A bed between states is stopped, then polled each fixed update until it reports closed
		// or opened; the end-of-frame waits yield a frame before polling and again after it
		// settles.
		if (!bedItem.IsClosed() && !bedItem.IsOpened())
		{
			bedItem.Stop();
			yield return new WaitForEndOfFrame();
			
			while (!bedItem.IsClosed() && !bedItem.IsOpened())
			{
				yield return new WaitForFixedUpdate();
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		AnimationState characterAnimState = character.PlayAnimation(CharacterAnimation.GoToSleep);
		// Open is not awaited, so the bed's own process runs alongside the character animation;
		// Open returns at once if the bed is already open.
		StartCoroutine(bedItem.Open());
		
		float time = 0f;
		while (!interrupted && time < characterAnimState.length)
		{
			yield return new WaitForFixedUpdate();
			
			switch (actionEvent)
			{
			case ActionExecutionEvent.Non:
				if (!suspended) time += Time.fixedDeltaTime;
				break;
				
			case ActionExecutionEvent.Interrupt:
				bedItem.Stop();
				
				interrupted = true;
				
				actionEvent = ActionExecutionEvent.Non;
				break;
				
			case ActionExecutionEvent.Suspend:
				characterAnimState.speed = 0f;
				
				bedItem.Pause();
				
				suspended = true;
				
				actionEvent = ActionExecutionEvent.Non;
				break;
				
			case ActionExecutionEvent.Resume:
				characterAnimState.speed = 1f;
				
				bedItem.Resume();
				
				suspended = false;
				
				actionEvent = ActionExecutionEvent.Non;
				break;
			}
		}
		character.StopAnimation(characterAnimState);
		
		Finished(paramName);
	}
}

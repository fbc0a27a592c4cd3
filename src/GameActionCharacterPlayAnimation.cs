using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Character Play Animation")]
public class GameActionCharacterPlayAnimation : GameAction
{
	public CharacterAnimation characterAnimationType;
	
	protected GameSceneCharacter character;
	
	protected override void Init()
	{
		base.Init();
		
		character = GameDirector.GetMainCharacter();
	}
	
	/// <summary>
	/// Plays the clip once and finishes after its length; the time does not advance while the
	/// action is suspended. A clip the current outfit does not have finishes at once.
	/// </summary>
	protected override IEnumerator ActionProcess(int paramName = -1)
	{
		GameDirector.ShowHints(character.name + ": play animation -> " + characterAnimationType);
		
		AnimationState characterAnimState = character.PlayAnimation(characterAnimationType);
		if (!characterAnimState)
		{
			Finished(paramName);
			yield break;
		}
		
		float time = 0f;
		while (!interrupted && time < characterAnimState.length)
		{
			yield return new WaitForFixedUpdate();
			
			switch (actionEvent)
			{
			case ActionExecutionEvent.Non:
				if (!suspended)
				{
					time += Time.fixedDeltaTime;
				}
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
		
		Finished(paramName);
	}
}

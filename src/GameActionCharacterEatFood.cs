/*
 * Makes the main character eat one food item as a coroutine action. The food comes from this
 * action's field or, when that is Unknown, from the id the director expects. With no stock it
 * offers a purchase and may switch to the storeroom scene. Otherwise it loads the eat animation,
 * spawns the food model and steps a fixed-update timer through the clip length, changing the face
 * and applying the food's effects at their profile times while handling interrupt, suspend and
 * resume events. Cleanup unloads the animation, destroys the model and, if needed, applies the
 * effect once at the end.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Character Eat Food")]
public class GameActionCharacterEatFood : GameAction
{
	public FoodId foodId;
	
	private GameSceneCharacter character;
	
	private FoodProfile foodProfile;
	
	protected override void Init()
	{
		base.Init();
		
		character = GameDirector.GetMainCharacter();
	}
	
	protected override IEnumerator ActionProcess(int paramName = -1)
	{
		FoodId currFoodId = foodId;
		// An Unknown field means reuse the food the director already expects; a set field
		// overwrites that expectation, so both paths agree on the food being eaten.
		if (currFoodId == FoodId.Unknown)
		{
			currFoodId = GameDirector.GetExpectedFoodId();
		}
		else
		{
			GameDirector.SetExpectedFoodId(currFoodId);
		}
		
		foodProfile = GameDirector.GetFoodProfile(currFoodId);
		if (foodProfile.quantity <= 0)
		{
			string msgTitle = GameDirector.GetText("TXT_MessageBox_Title_Info");
			string msgContent = GameDirector.GetText("TXT_MessageBox_Content_Purchase_Food");
			string msgBtnYes = GameDirector.GetText("TXT_MessageBox_Button_Yes");
			string msgBtnNo = GameDirector.GetText("TXT_MessageBox_Button_No");
			
			// The box is given No before Yes; the clicked text is then compared with the Yes
			// string.
			yield return StartCoroutine(
				GameDirector.ShowMessageBox(msgTitle, msgContent, msgBtnNo, msgBtnYes));
			
			if (GameDirector.GetMessageBoxClickedButtonText() == msgBtnYes)
			{
				GameDirector.SetExpectedSceneId(SceneId.Storeroom);
				GameDirector.SetExpectedProductType(ProductType.Food);
				
				GameLoadingIndicator sceneSwitcher =
					GameDirector.GetMainLoadingIndicator();
				GameDirector.EnableGamePlay(false);
				yield return StartCoroutine(
					sceneSwitcher.SwitchScene(SceneId.Storeroom, true, true, false));
				
				// Leaving for the storeroom ends the action flagged as interrupted rather than as
				// a completed meal.
				interrupted = true;
			}
			
			Finished(paramName);
			yield break;
		}
		
		GameDirector.ShowHints(character.name + ": eat food -> " + currFoodId);
		
		GameDirector.LoadCharacterFoodAnimation(character.GetCategory(), currFoodId, CharacterAnimation.EatFood);
		
		GameObject item = Instantiate(
			Resources.Load(foodProfile.modelName),
			character.transform.position,
			character.transform.rotation) as GameObject;
		
		bool canChangeFace = foodProfile.faceState != CharacterFaceState.Non;
		
		AnimationState characterAnimState = character.PlayAnimation(CharacterAnimation.EatFood);
		item.animation.Play();
		
		bool effectUpdated = false;
		
		float time = 0f;
		// Time only advances on steps with no pending event and while not suspended, so a pause
		// stretches the real duration without ending the loop; a 2 s clip at a 0.02 fixedDeltaTime
		// needs 100 counted steps.
		while (!interrupted && time < characterAnimState.length)
		{
			yield return new WaitForFixedUpdate();
			
			if (canChangeFace && time >= foodProfile.faceChangeStartTime)
			{
				StartCoroutine(
					character.ChangeFaceState(foodProfile.faceState, foodProfile.faceChangeDuration));
				
				canChangeFace = false;
			}
			
			// effectUpdated makes the quantity drop and the effects apply at most once; with
			// effectUpdateTime 0.5 this fires on the first step where time has reached 0.5.
			if (!effectUpdated && time >= foodProfile.effectUpdateTime)
			{
				foodProfile.UpdateQuantity(foodProfile.quantity - 1);
				GameDirector.UpdateStateValueEffects(foodProfile.effects);
				
				effectUpdated = true;
			}
			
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
		
		GameDirector.UnloadCharacterFoodAnimation(character.GetCategory(), currFoodId, CharacterAnimation.EatFood);
		
		item.animation.Stop();
		Destroy(item);
		
		GameDirector.CleanUnusedObjectAndResources(name);
		
		// When the loop finished before effectUpdateTime was reached, for example when
		// effectUpdateTime exceeds the clip length, the food is consumed here instead; an
		// interrupted meal that had not reached that time consumes nothing.
		if (!interrupted && !effectUpdated)
		{
			foodProfile.UpdateQuantity(foodProfile.quantity - 1);
			GameDirector.UpdateStateValueEffects(foodProfile.effects);
		}
		
		Finished(paramName);
	}
}

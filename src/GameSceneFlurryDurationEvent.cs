/*
 * Counts time spent in a scene by calling the reward controller's start-count method with
 * targetSceneName when enabled, and its end-count method when disabled or destroyed. OnEnable
 * records the current scene and starts a coroutine that waits out any scene initialisation before
 * starting the count. isActive makes sure each started count is ended only once.
 */
using UnityEngine;
using System.Collections;

public class GameSceneFlurryDurationEvent : MonoBehaviour
{
	public string targetSceneName;
	
	/// <summary>
	/// When false, the next enable is skipped without counting and the flag is reset to true, so
	/// only that single enable is skipped.
	/// </summary>
	public bool pIsfistActive=true;
	
	
	private bool isActive;
	private bool isSameScene;
	
	SceneId curSceneId;
	IEnumerator StartSceneDurationFlurryEvent(){
		if(isActive) yield break;
		while(GameDirector.IsSceneIniting)
		{
			yield return new WaitForEndOfFrame();	
		}	
		
		Debug.LogWarning("start in "+targetSceneName+" -- "+curSceneId);
		isActive=true;
		TallenorAdRewardController.SharedController.ActivitiesTimeCountNotWithPara(targetSceneName);
	}
	
	void OnEnable(){
		curSceneId=GameDirector.GetCurrDealSceneId();
		if(curSceneId==SceneId.Outdoor)
		{
			if(GameDirector.GetStateValueObject(StateValueType.Energy).GetLevel()<=StateValueLevel.Low||GameDirector.GetStateValueObject(StateValueType.Vigor).GetLevel()<=StateValueLevel.Low)
			{
				pIsfistActive=true;
			}
			Debug.LogWarning(
			"pIsfistActive "+pIsfistActive+
			" level "+GameDirector.GetStateValueObject(StateValueType.Energy).GetLevel()
			);
		}
		
		
		
		
		if(!pIsfistActive)
		{	
			pIsfistActive=true;
			return;	
		}
		
	

		if(targetSceneName==GameDirector.PlayedSceneName){
			isSameScene=true;
		}
		GameDirector.PlayedSceneName=targetSceneName;
		
		StartCoroutine(StartSceneDurationFlurryEvent());
	}
	
	void OnDisable(){
		
		// Disabling before the coroutine has started the count ends nothing.
		if(!isActive) return;
		Debug.LogWarning("disable in "+targetSceneName);
		TallenorAdRewardController.SharedController.EndActivitiesTimeCountNotWithPara(targetSceneName);
		isActive=false;
		AddPlayedSceneNum();
	}
	
	void OnDestroy(){
		if(!isActive) return;
		Debug.LogWarning("destroy in "+targetSceneName);
		TallenorAdRewardController.SharedController.EndActivitiesTimeCountNotWithPara(targetSceneName);
		isActive=false;
		AddPlayedSceneNum();
		
	}
	
	void AddPlayedSceneNum(){
		if(curSceneId !=SceneId.Main && curSceneId !=SceneId.Storeroom){
		}
	}
	
}

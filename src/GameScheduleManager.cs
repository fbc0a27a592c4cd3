/*
 * Each frame advances GameDirector's state values by the frame time while the schedule is enabled.
 * It polls the schedule events either way.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Game/Global/Schedule Manager")]
public class GameScheduleManager : MonoBehaviour
{
	public GameEventSchedule[] 	scheduleEvents;

	private	Dictionary<StateValueType,StateValue> 	stateValues;
	
	/// <summary>
	/// False until EnableSchedule(true), so state values stay frozen from Start until then.
	/// </summary>
	private bool scheduleEnabled;

	//-------------------------------
	//	interface
	//-------------------------------

	void Awake ()
	{
		useGUILayout			=	false;
	}
	
	void Start ()
	{
		stateValues = GameDirector.GetStateValueObjects();
	}

	void Update ()
	{
		if (scheduleEnabled)
			UpdateStateValues ();

		CheckScheduleEvents();
	}
	
	public void EnableSchedule(bool pEnabled)
	{
		scheduleEnabled = pEnabled;
	}
	
	//-------------------------------
	//	private
	//-------------------------------
		
	private void UpdateStateValues ()
	{
		foreach(KeyValuePair<StateValueType,StateValue>	pair in stateValues)
		{
			pair.Value.UpdateValueByTime(Time.deltaTime);
		}
	}

	private void CheckScheduleEvents ()
	{
		if(scheduleEvents == null)
			return;
			
		foreach(GameEventSchedule crtEvent in scheduleEvents)
		{
			if(crtEvent.IsTriggered(Time.deltaTime))
			{
				bool crtResult = crtEvent.TriggerAction(-1);
				
				if(crtResult)
				{
					GameDirector.ShowHints("trigger schedule event: " + crtEvent.name);
					// At most one schedule event fires per frame; events after it are not polled
					// with this frame's time.
					return;
				}
			}
		}
	}
}

using UnityEngine;

[AddComponentMenu("Game/Event/Schedule")]
public class GameEventSchedule : MonoBehaviour
{
	/// <summary>
	/// Seconds between two firings.
	/// </summary>
	public float						interval = 10f;
	/// <summary>
	/// Seconds the player and the character must have been idle (GameDirector.GetIdleTime) before
	/// it fires; 0 fires idle or not.
	/// </summary>
	public float						idleTime;
	public GameActionCollectionSERIARY	action;
	
	private float						elapsedTime;
	
	void Awake ()
	{
		useGUILayout = false;
	}
	
	/// <summary>
	/// The time runs on while the idle condition is not met, so an idle event fires as soon as
	/// the idle time is reached and then every interval while the idle lasts.
	/// </summary>
	public bool IsTriggered (float pDeltaTime)
	{
		elapsedTime += pDeltaTime;
		if (elapsedTime < interval || GameDirector.GetIdleTime() < idleTime)
			return false;
		elapsedTime = 0f;
		return true;
	}
	
	public bool TriggerAction (int paramName = -1)
	{
		return GameDirector.RunAction(action, paramName);
	}
}

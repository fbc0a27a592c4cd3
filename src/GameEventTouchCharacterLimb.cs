/*
 * Ties one limb type to an action: isExpectedLimb matches a touched limb, and TriggerAction hands
 * the action to GameDirector.RunAction.
 */
using UnityEngine;

[AddComponentMenu("Game/Event/Touch Character Limb")]
public class GameEventTouchCharacterLimb : MonoBehaviour
{
	public CharacterLimbType			limbType;
	public GameActionCollectionSERIARY	action;
	
	void Awake ()
	{
		useGUILayout = false;
	}
	
	public bool isExpectedLimb (CharacterLimbType pLimbType)
	{
		return pLimbType == limbType;
	}
	
	public bool TriggerAction (int paramName = -1)
	{
		return GameDirector.RunAction(action, paramName);
	}
}

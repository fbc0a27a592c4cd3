/*
 * Ties one scene item id to an action: isExpectedItem compares the touched item's id, and
 * TriggerAction runs the action through GameDirector.
 */
using UnityEngine;

[AddComponentMenu("Game/Event/Touch Item")]
public class GameEventTouchItem : MonoBehaviour
{
	public SceneItemId					itemId;
	public GameActionCollectionSERIARY	action;
	
	void Awake ()
	{
		useGUILayout = false;
	}
	
	public bool isExpectedItem (GameSceneItem pItem)
	{
		return pItem.itemId == itemId;
	}
	
	public bool TriggerAction (int paramName = -1)
	{
		return GameDirector.RunAction(action, paramName);
	}
}

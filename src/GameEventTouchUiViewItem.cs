/*
 * Ties one child item of one UI view to an action run through GameDirector.
 */
using UnityEngine;

[AddComponentMenu("Game/Event/Touch UI View Item")]
public class GameEventTouchUiViewItem : MonoBehaviour
{
	public SceneViewId					viewId;
	/// <summary>
	/// Id of the touched child view (GameGuiView.id).
	/// </summary>
	public string						itemId;
	public GameActionCollectionSERIARY	action;
	
	void Awake ()
	{
		useGUILayout = false;
	}
	
	public bool isExpectedView (GameGuiView pView)
	{
		// The view id is checked first, so IsTouchedItem is only asked of the expected view.
		if (pView.viewId != viewId)
			return false;
		return pView.IsTouchedItem(itemId);
	}
	
	public bool TriggerAction (int paramName = -1)
	{
		return GameDirector.RunAction(action, paramName);
	}
}

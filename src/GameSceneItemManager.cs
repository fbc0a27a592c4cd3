/*
 * Raycasts each touch against scene items and tells the hit item where it was touched. On an
 * unmoved release it fires the first matching touch item event that succeeds. currTouchedItem
 * carries the item from TouchBegan to TouchEnded and is cleared at each new touch.
 */
using UnityEngine;

[AddComponentMenu("Game/Global/Scene Item Manager")]
public class GameSceneItemManager : MonoBehaviour
{
	public GameEventTouchItem[] 	touchItemEvents;
	
	private GameSceneItem			currTouchedItem;
	
	private int layerMask;
	
	//-------------------------------
	//	interface
	//-------------------------------
	
	void Awake ()
	{
		useGUILayout			=	false;
	}

	void Start ()
	{
		layerMask = 1024;
	}
	
	public bool TouchBegan (Vector2 pTouchPosition)
	{
		currTouchedItem = null;
		
		CameraBase mainCamera = GameDirector.GetMainCamera();
		Ray ray = mainCamera.camera.ScreenPointToRay(pTouchPosition);
		
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, mainCamera.camera.farClipPlane, layerMask))
		{
			currTouchedItem = hit.transform.GetComponent<GameSceneItem>();
			
			// Unity's object-to-bool test also rejects a hit object that has no GameSceneItem, or
			// one already destroyed.
			if(currTouchedItem)
			{
				currTouchedItem.TouchBegin(hit.point);
				
				return true;
			}
		}
		
		return false;
	}
	
	public void TouchMoved (Vector2 pDeltaPosition)
	{
		if(!currTouchedItem)
			return;

	}
	
	public void TouchEnded (bool pIsMoved)
	{
		if(!currTouchedItem)
			return;
			
		if(!pIsMoved)
		{
			TouchItem(currTouchedItem);
		}
	}
	
	
	//-------------------------------
	//	private
	//-------------------------------

	private bool TouchItem (GameSceneItem pItem)
	{
		foreach(GameEventTouchItem crtEvent in touchItemEvents)
		{
			if(crtEvent.isExpectedItem(pItem))
			{
				// Stops at the first event whose action succeeds; a false result moves on to the
				// next matching event.
				bool crtResult	=	crtEvent.TriggerAction(-1);
				if(crtResult)
				{
					GameDirector.ShowHints("trigger item event: " + pItem.name + " - " + crtEvent.name);
					return true;
				}
			}
		}
		
		return false;
	}

}

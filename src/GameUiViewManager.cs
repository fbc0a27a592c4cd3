/*
 * Routes touches to the active popup first, then to the listed views, and keeps a stack of popups
 * covered by newer ones. Registering the first popup disables gameplay, and unregistering the last
 * re-enables it. A view that takes TouchBegan receives the matching move and end calls. An unmoved
 * release also fires the first view event that succeeds.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Game/Global/Ui View Manager")]
public class GameUiViewManager : MonoBehaviour
{
	public GameGuiView[] 			uiViews;
	public GameEventTouchUiViewItem[] 	touchViewEvents;
	
	private GameGuiView				currTouchedView;
	private GameGuiViewTexturePopup	currActivePopup;
	
	private List<GameGuiViewTexturePopup>	suspendedPopups = new List<GameGuiViewTexturePopup>();
	
	void Awake ()
	{
		useGUILayout			=	false;
	}

	//-------------------------------
	//	interface
	//-------------------------------
	
	public void RegisterActivePopup (GameGuiViewTexturePopup pPopup)
	{
		if(pPopup == currActivePopup)
			return;
			
		if(currActivePopup)
		{
			// Example: registering A then B leaves A suspended. Unregistering B makes A active
			// again, and unregistering A turns gameplay back on.
			suspendedPopups.Add(currActivePopup);
		}
		else
		{
			GameDirector.EnableGamePlay(false);
		}
		
		currActivePopup = pPopup;
	}
	
	public void UnregisterInactivePopup (GameGuiViewTexturePopup pPopup)
	{
		if(pPopup == currActivePopup)
		{
			currActivePopup = null;
			if(suspendedPopups.Count > 0)
			{
				currActivePopup = suspendedPopups[suspendedPopups.Count-1];
				suspendedPopups.RemoveAt(suspendedPopups.Count-1);
			}
			else
			{
				GameDirector.EnableGamePlay(true);
			}
		}
		else
		{
			// A popup that closes while covered is simply dropped from the stack, so the active
			// one stays.
			int crtIndex = suspendedPopups.IndexOf(pPopup);
			if(crtIndex >= 0)
			{
				suspendedPopups.RemoveAt(crtIndex);
			}
		}
	}
	
	public bool TouchBegan (Vector2 pTouchPosition)
	{
		currTouchedView	= null;
	 	 
		if(currActivePopup && currActivePopup.TouchBegan(pTouchPosition))
		{
			currTouchedView = currActivePopup;
			return true;
		}
		
		// Reached also when a popup is active but rejects the touch, so the views under it can
		// still take it.
		foreach(GameGuiView crtView in uiViews)
		{
			if(crtView.TouchBegan(pTouchPosition))
			{
				currTouchedView = crtView;
				return true;
			}
		}
		
		return false;
	}
	
	public void TouchMoved (Vector2 pDeltaPosition)
	{
		if(!currTouchedView)
			return;
			
		currTouchedView.TouchMoved(pDeltaPosition);
	}
	
	public void TouchEnded (bool pIsMoved)
	{
		if(!currTouchedView)
			return;
			
		currTouchedView.TouchEnded(pIsMoved);

		if(!pIsMoved)
		{
			TouchView(currTouchedView);
		}
	}
	
	
	//-------------------------------
	//	private
	//-------------------------------
	
	private bool TouchView (GameGuiView pView)
	{
		foreach(GameEventTouchUiViewItem crtEvent in touchViewEvents)
		{
			if(crtEvent.isExpectedView(pView))
			{
				bool crtResult	=	crtEvent.TriggerAction(-1);
				if(crtResult)
				{
					GameDirector.ShowHints("trigger view event: " + crtEvent.name);
					return true;
				}
			}
		}
		
		return false;
	}
}

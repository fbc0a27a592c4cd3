/*
 * Decides whether a touch lands on the main character and turns a tap on a limb into the first
 * matching limb event that fires. TouchBegan records the limb hit by a raycast. TouchMoved does
 * nothing past its guard. TouchEnded triggers events only for an unmoved touch on a recorded limb.
 */
using UnityEngine;

[AddComponentMenu("Game/Global/Scene Character Manager")]
public class GameSceneCharacterManager : MonoBehaviour
{
	public GameEventTouchCharacterLimb[] 	touchCharacterLimbEvents;

	private GameSceneCharacter 				character;
	
	private CharacterLimbType				currTouchedCharacterLimbType;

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
		gameObject.layer	=	(int)GameObjectLayerId.ScriptOnly;
		// Bit mask passed to Physics.Raycast to limit which layers the touch ray can hit.
		layerMask = 1536;

		character = GameDirector.GetMainCharacter();
	}
	
	public bool TouchBegan (Vector2 pTouchPosition)
	{
		if (character.AllowTouch() == false)
			return false;

		currTouchedCharacterLimbType = CharacterLimbType.Unknown;
		
		CameraBase mainCamera = GameDirector.GetMainCamera();
		
		if(mainCamera == null)
		{
			Debug.LogError("no current camera");
		}
		
		Ray ray = mainCamera.camera.ScreenPointToRay(pTouchPosition);
		
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit, mainCamera.camera.farClipPlane, layerMask))
		{
			// A hit on an object with a GameSceneItem makes the character refuse the touch.
			if(hit.transform.GetComponent<GameSceneItem>() != null)
				return false;
				
			currTouchedCharacterLimbType = character.CheckTouchLimb(hit.transform);
				
			if(currTouchedCharacterLimbType != CharacterLimbType.Unknown)
			{
				GameDirector.SetExpectedCharacterLimbType(currTouchedCharacterLimbType);
				return true;
			}
		}

		
		// A ray through the character's bounds is accepted even without a limb. The type stays
		// Unknown, so TouchEnded does nothing.
		if(character.GetBounds().IntersectRay(ray))
		{
			return true;
		}
		
		return false;
	}
	
	public void TouchMoved (Vector2 pDeltaPosition)
	{
		if(currTouchedCharacterLimbType == CharacterLimbType.Unknown)
			return;
	}
	
	public void TouchEnded (bool pIsMoved)
	{
		if(currTouchedCharacterLimbType == CharacterLimbType.Unknown)
			return;
			
		if(!pIsMoved)
		{
			TouchCharacterLimb(currTouchedCharacterLimbType);
		}
	}
	
	
	//-------------------------------
	//	private
	//-------------------------------

	private bool TouchCharacterLimb (CharacterLimbType pLimbType)
	{
		foreach(GameEventTouchCharacterLimb crtEvent in touchCharacterLimbEvents)
		{
			// Events are tried in array order, and the first whose TriggerAction returns true
			// stops the search.
			if(crtEvent.isExpectedLimb(pLimbType))
			{
				bool crtResult	=	crtEvent.TriggerAction(-1);
				if(crtResult)
				{
					GameDirector.ShowHints("trigger character limb event: " + pLimbType + " - " + crtEvent.name);
					return true;
				}
			}
		}
		
		return false;
	}

}

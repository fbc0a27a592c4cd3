/*
 * Lets the player move, turn and resize the main character in the camera view with touch gestures,
 * and shows an icon for each gesture not yet used. OnEnable and OnDisable attach and detach the
 * handlers for FingerGestures drag, two-finger drag and pinch events. Each begin handler sets its
 * flag only when CheckHitCharacter finds the touch ray inside the character's bounds; that check
 * also records the hit point and offset that the move handlers use. The move handlers act only
 * while their flag is set. The end handlers clear the flag and report the gesture to GameDirector.
 * HideGestureIcons then removes the icons of used gestures and slides the remaining ones into the
 * freed places.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Game/Util/Camera - Photo Preview")]
public class CameraPhotoPreview : CameraBase
{
	private GameSceneCharacter character = null;
	private Transform characterTrans = null;
	private GameGuiViewTexture[] mGestureIconViews = null;

	/// <summary>
	/// Scales the pinch delta into a scale factor, for example a delta of 50 gives 1 + 50 * 0.008 =
	/// 1.4 times the current scale.
	/// </summary>
	private const float pinchAmount = 0.008f;
	/// <summary>
	/// Limits, in degrees, on the total tilt that two-finger drags apply around the world left
	/// axis.
	/// </summary>
	public float rotationAngleYMin = -15.0f;
	public float rotationAngleYMax =  30.0f;

	private bool characterIsMoving;
	private bool characterIsRotating;
	private bool characterIsScaling;
	
	/// <summary>
	/// World point where the touch ray meets the plane z = character z, fixed at gesture begin; the
	/// pinch keeps this point still while scaling.
	/// </summary>
	private Vector3 hitPointPos;
	/// <summary>
	/// Hit point minus character position, subtracted on every move so the grabbed spot stays under
	/// the finger instead of the pivot jumping to it.
	/// </summary>
	private Vector3 hitPointOffset;
	private float rotationAngleY = 0.0f;
	/// <summary>
	/// The total tilt applied so far is tracked here so that each move step applies only the
	/// clamped difference.
	/// </summary>
	private float rotationTotalAngleY = 0.0f;
	private float rotationLastTotalAngleY = 0.0f;
	
	void OnEnable()
	{
		RegisterTouchEvents();
	}
	
	void OnDisable()
	{
		UnregisterTouchEvents();
	}
	
	protected override void Init()
	{
		base.Init();
		
		character = GameDirector.GetMainCharacter();
		characterTrans = character.transform;
		mGestureIconViews = new GameGuiViewTexture[3];
		GameObject uiParentObj = GameObject.FindWithTag("Obj_UI_Parent");
		if (uiParentObj != null)
		{
			AddUiGestureIcons(uiParentObj.transform);
		}

		// Clamps 0 into the limits, so defaults of -15..30 give 0; limits of 5..30 would start the
		// count at 5, though the character itself is not tilted to match.
		rotationTotalAngleY = Mathf.Clamp(0.0f, rotationAngleYMin, rotationAngleYMax);
		rotationLastTotalAngleY = rotationTotalAngleY;
	}
	
	protected void RegisterTouchEvents()
	{
		FingerGestures.OnDragBegin += OnSceneDragBegin;
		FingerGestures.OnDragMove += OnSceneDragMove;
		FingerGestures.OnDragEnd += OnSceneDragEnd;

		FingerGestures.OnTwoFingerDragBegin += OnSceneTwoFingerDragBegin;
		FingerGestures.OnTwoFingerDragMove += OnSceneTwoFingerDragMove;
		FingerGestures.OnTwoFingerDragEnd += OnSceneTwoFingerDragEnd;
		
		FingerGestures.OnPinchBegin += OnScenePinchBegin;
		FingerGestures.OnPinchMove += OnScenePinchMove;
		FingerGestures.OnPinchEnd += OnScenePinchEnd;
	}
	
	protected void UnregisterTouchEvents()
	{
		FingerGestures.OnDragBegin -= OnSceneDragBegin;
		FingerGestures.OnDragMove -= OnSceneDragMove;
		FingerGestures.OnDragEnd -= OnSceneDragEnd;
		
		FingerGestures.OnTwoFingerDragBegin -= OnSceneTwoFingerDragBegin;
		FingerGestures.OnTwoFingerDragMove -= OnSceneTwoFingerDragMove;
		FingerGestures.OnTwoFingerDragEnd -= OnSceneTwoFingerDragEnd;

		FingerGestures.OnPinchBegin -= OnScenePinchBegin;
		FingerGestures.OnPinchMove -= OnScenePinchMove;
		FingerGestures.OnPinchEnd -= OnScenePinchEnd;
	}
	
	private void OnSceneDragBegin(Vector2 pFingerPos, Vector2 startPos)
	{
		if (!CheckHitCharacter(startPos))
		{
			return;
		}
		
		characterIsMoving = true;
	}
	
	private void OnSceneDragMove(Vector2 pFingerPos, Vector2 pDelta)
	{
		if (characterIsMoving)
		{
			// Keeps the character's z, so a drag moves it only within its own depth plane.
			characterTrans.position = GetHitPos(pFingerPos, characterTrans.position.z) - hitPointOffset;
		}
	}
	
	private void OnSceneDragEnd(Vector2 pFingerPos)
	{
		if (characterIsMoving)
		{
			characterIsMoving = false;
			
			GameDirector.GestureDragUsed(this);
		}
	}
	
	// two finger drag event
	private void OnSceneTwoFingerDragBegin(Vector2 pFingerPos, Vector2 startPos)
	{
		// A running pinch blocks a rotation from starting, and OnScenePinchBegin ends any
		// rotation, so the two never run at once.
		if (characterIsScaling)
		{
			return;
		}
		
		if (!CheckHitCharacter(startPos))
		{
			return;
		}
		
		characterIsRotating = true;
	}
	
	private void OnSceneTwoFingerDragMove(Vector2 pFingerPos, Vector2 pDelta)
	{
		if (characterIsRotating)
		{
			// Horizontal finger movement spins the character about its own up axis, with delta x
			// used directly as degrees.
			characterTrans.Rotate(Vector3.up, -pDelta.x);

			rotationAngleY = -pDelta.y;
			// Example: last total 25 and delta y of -10 ask for 35, the clamp gives 30, and only 5
			// degrees are applied.
			rotationTotalAngleY = Mathf.Clamp(rotationLastTotalAngleY + rotationAngleY, rotationAngleYMin, rotationAngleYMax);
			rotationAngleY = rotationTotalAngleY - rotationLastTotalAngleY;			
			rotationLastTotalAngleY = rotationTotalAngleY;
			characterTrans.Rotate(Vector3.left, rotationAngleY, Space.World);
		}
	}
	
	private void OnSceneTwoFingerDragEnd(Vector2 pFingerPos)
	{
		if (characterIsRotating)
		{
			characterIsRotating = false;
	
			GameDirector.GestureTwoFingerDragUsed(this);
		}
	}
	
	// pinch event
	private void OnScenePinchBegin(Vector2 pFingerPos1, Vector2 pFingerPos2)
	{
		if (characterIsRotating)
		{
			OnSceneTwoFingerDragEnd(pFingerPos1);
		}
		
		// The midpoint between the two fingers is the point tested against the character.
		Vector3 startPos = (pFingerPos1 + pFingerPos2) / 2;
		if (!CheckHitCharacter(startPos))
		{
			return;
		}
		
		characterIsScaling = true;
	}
	
	private void OnScenePinchMove(Vector2 pFingerPos1, Vector2 pFingerPos2, float pDelta)
	{
		if (characterIsScaling)
		{
			// Only the x scale is read and the result is applied uniformly, kept between half and
			// double size.
			float characterLocalScale = Mathf.Clamp(characterTrans.localScale.x * (1.0f + pDelta * pinchAmount), 0.5f, 2.0f);
			// The offset is scaled by the same ratio and the position is reset from the fixed hit
			// point, so scaling happens around the touched spot.
			hitPointOffset *= characterLocalScale / characterTrans.localScale.x;
			characterTrans.localScale = Vector3.one * characterLocalScale;
			
			characterTrans.position = hitPointPos - hitPointOffset;
		}
	}
	
	private void OnScenePinchEnd(Vector2 pFingerPos1, Vector2 pFingerPos2)
	{
		if (characterIsScaling)
		{
			characterIsScaling = false;

			GameDirector.GesturePinchUsed(this);
		}
	}
	
	private bool CheckHitCharacter(Vector3 pScreenPos)
	{
		if (character == null || characterTrans == null)
		{
			return false;
		}
		
		// On a hit, this stores hitPointPos and hitPointOffset, which OnSceneDragMove and
		// OnScenePinchMove depend on.
		Ray ray = camera.ScreenPointToRay(pScreenPos);
		if (!character.GetBounds().IntersectRay(ray))
		{
			return false;
		}
		
		hitPointPos = GetHitPos(ray, characterTrans.position.z);
		hitPointOffset = hitPointPos - characterTrans.position;
		
		return true;
	}
	
	private Vector3 GetHitPos(Vector2 pScreenPos, float pZ)
	{
		Ray ray = camera.ScreenPointToRay(pScreenPos);
		return GetHitPos(ray, pZ);
	}
	
	private Vector3 GetHitPos(Ray pRay, float pZ)
	{
		// Solves origin.z + dist * direction.z = pZ for dist, giving the ray's point on that depth
		// plane.
		float dist = (pZ - pRay.origin.z) / pRay.direction.z;
		return pRay.GetPoint(dist);
	}

	
	private void AddUiGestureIcons(Transform pParent)
	{
		if (pParent == null)
		{
			return;
		}
		
		bool needDragIcon = !GameDirector.GestureDragIsUsed();
		bool needPinchIcon = !GameDirector.GesturePinchIsUsed();
		bool needTwoFingerDragIcon = !GameDirector.GestureTwoFingerDragIsUsed();

		// Each icon that is shown moves 0.1 further right, so the first one sits at -0.32 and the
		// next at -0.22; slots keep the order drag, pinch, two-finger drag, and a used gesture
		// leaves its slot null.
		Vector2 iconPosition = new Vector2(-0.42f, 0.42f);
		mGestureIconViews[0] = null;
		if (needDragIcon)
		{
			iconPosition.x += 0.1f;
			mGestureIconViews[0] = GenerateGestureIcon(pParent, "ui_icon_gesture_drag", iconPosition);
		}
		mGestureIconViews[1] = null;
		if (needPinchIcon)
		{
			iconPosition.x += 0.1f;
			mGestureIconViews[1] = GenerateGestureIcon(pParent, "ui_icon_gesture_pinch", iconPosition);
		}
		mGestureIconViews[2] = null;
		if (needTwoFingerDragIcon)
		{
			iconPosition.x += 0.1f;
			mGestureIconViews[2] = GenerateGestureIcon(pParent, "ui_icon_gesture_drag_two", iconPosition);
		}
	}

	private GameGuiViewTexture GenerateGestureIcon(Transform pParent, string pIconName, Vector2 pPosition)
	{
		// Returns null if the shared icon prefab cannot be loaded; only the texture differs
		// between icons.
		GameObject iconObj = Instantiate(Resources.Load("ui_icon_gesture", typeof(GameObject))) as GameObject;
		if (iconObj == null)
		{
			return null;
		}
		
		iconObj.name = "Gesture Icon - " + pIconName;
		iconObj.transform.parent = pParent;
		

		GameGuiViewTexture iconView = iconObj.GetComponent<GameGuiViewTexture>();
		if (iconView != null)
		{
			iconView.texture = Resources.Load(pIconName, typeof(Texture2D)) as Texture2D;
			iconView.position = pPosition;
		}
		
		return iconView;
	}
	

	public void HideGestureIcons()
	{
		// Indexes match the slots of mGestureIconViews.
		bool[] iconNeedHide = new bool[3];
		iconNeedHide[0] = GameDirector.GestureDragIsUsed();
		iconNeedHide[1] = GameDirector.GesturePinchIsUsed();
		iconNeedHide[2] = GameDirector.GestureTwoFingerDragIsUsed();
		
		bool positionIsSet = false;
		Vector2 initPosition = Vector2.zero;
		
		for (int i = 0; i < mGestureIconViews.Length; i++)
		{
			if (mGestureIconViews[i] == null)
			{
				continue;
			}
			
			if (iconNeedHide[i])
			{
				// The first icon being removed gives its pixel position as the target for the
				// icons after it.
				if (!positionIsSet)
				{
					initPosition = mGestureIconViews[i].positionPixel;
					positionIsSet = true;
				}
				
				Destroy(mGestureIconViews[i].gameObject);
				mGestureIconViews[i] = null;
			}
			else
			{
				// Icons before the first removed one stay put. Each later icon slides to the
				// target, and the target then steps right by a tenth of the screen width; for
				// example, if only drag is used, pinch takes drag's spot and two-finger drag goes
				// one step to its right.
				if (positionIsSet)
				{
					StartCoroutine(MoveGestureIcon(i, initPosition));
					initPosition.x += Screen.width * 0.1f;
				}
			}
		}
	}
	
	private IEnumerator MoveGestureIcon(int pIconIndex, Vector3 pPosition)
	{
		float time = 0;
		float duration = 0.5f;
		// Each frame lerps from the current position with a rising fraction, reaching the target
		// by 0.5 s; the last line snaps it exactly.
		while (time < duration)
		{
			yield return new WaitForEndOfFrame();

			time += Time.deltaTime;
			mGestureIconViews[pIconIndex].positionPixel = Vector2.Lerp(mGestureIconViews[pIconIndex].positionPixel,
																		pPosition,
																		time / duration);
		}
		
		mGestureIconViews[pIconIndex].positionPixel = pPosition;
	}
}

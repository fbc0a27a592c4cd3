using UnityEngine;
using System.Collections;

/// <summary>
/// A scene camera. It registers itself in Awake as its scene's entry for cameraType; the camera the
/// scene was last seen through makes itself the director's main camera in Start, the others stay
/// off until GameDirector.SwitchMainCamera turns them on. Following a target, zooming and a finger drag move
/// it away from where it rests; once none of them holds it any more it goes back there.
/// </summary>
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Game/Util/Camera - Base")]
public class CameraBase : MonoBehaviour
{
	public SceneCameraType cameraType = SceneCameraType.Main;
	public Transform target = null;
	public float followSpeed = 4.0f;		// share of the remaining way covered per second
	public float touchMoveFactor = 0.01f;	// world units per dragged pixel
	public float touchMoveRange = 1.0f;		// furthest a drag takes the camera on each axis

	private SceneCameraProfile cameraInfo = null;
	private bool isMoved = false;
	private Vector3 restPosition;
	private Vector3 focusOffset;
	private float zoomDistance = 0;
	private bool touchEnabled = false;
	private Vector3 touchOffset = Vector3.zero;		// in the camera's own axes

	void Awake()
	{
		cameraInfo = GameDirector.GetSceneCameraInfo(cameraType);
		if (cameraInfo == null)
		{
			return;
		}
		
		cameraInfo.cameraEntry = this;
		// Only the camera the scene was last seen through stays on.
		if (cameraInfo != GameDirector.GetSceneLastActiveCameraInfo())
		{
			gameObject.SetActive(false);
		}
	}
	
	void Start()
	{
		Init();
	}
	
	void Update()
	{
		if (touchEnabled && Input.touchCount == 1)
		{
			Touch currTouch = Input.GetTouch(0);
			if (currTouch.phase == TouchPhase.Moved)
			{
				// The view follows the finger, so the camera moves against it.
				touchOffset.x = Mathf.Clamp(touchOffset.x - currTouch.deltaPosition.x * touchMoveFactor, -touchMoveRange, touchMoveRange);
				touchOffset.y = Mathf.Clamp(touchOffset.y - currTouch.deltaPosition.y * touchMoveFactor, -touchMoveRange, touchMoveRange);
			}
		}
		
		if (!isMoved)
		{
			return;
		}
		
		Vector3 tmpPosition = target ? target.position + focusOffset : restPosition;
		tmpPosition = tmpPosition + transform.rotation * touchOffset + transform.forward * zoomDistance;
		transform.position = transform.position + (tmpPosition - transform.position) * Mathf.Clamp(followSpeed * Time.deltaTime, 0, 1);
		
		if (!target && zoomDistance == 0 && !touchEnabled && Vector3.Distance(transform.position, restPosition) < 0.001f)
		{
			transform.position = restPosition;
			isMoved = false;
		}
	}
	
	void OnDestroy()
	{
		if (cameraInfo != null)
		{
			cameraInfo.cameraEntry = null;
		}
	}
	
	/// <summary>
	/// Follows pTarget, keeping the offset between the camera's rest position and it.
	/// </summary>
	public void FocusToTarget(Transform pTarget)
	{
		StartMoving();
		target = pTarget;
		if (target)
		{
			focusOffset = restPosition - target.position;
		}
	}
	
	/// <summary>
	/// Moves the camera pDistance forward along its view until ZoomResume.
	/// </summary>
	public void ZoomByDistance(float pDistance)
	{
		StartMoving();
		zoomDistance = pDistance;
	}
	
	public void ZoomResume()
	{
		zoomDistance = 0;
	}
	
	public bool IsZooming()
	{
		return zoomDistance != 0;
	}
	
	/// <summary>
	/// While enabled a one-finger drag moves the camera; disabling lets it move back.
	/// </summary>
	public void EnableTouch(bool pEnabled)
	{
		touchEnabled = pEnabled;
		if (pEnabled)
		{
			StartMoving();
		}
		else
		{
			touchOffset = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Runs in Start, which a camera kept off in Awake reaches only once SwitchMainCamera turns it
	/// on: that one already is the main camera, the scene's active one becomes it here.
	/// </summary>
	protected virtual void Init()
	{
		if (cameraInfo != null && GameDirector.GetMainCamera() != this)
		{
			GameDirector.SwitchMainCamera(cameraType);
		}
	}
	
	/// <summary>
	/// The position the camera rests at is taken when it starts moving away, so a position set
	/// from outside in the meantime (CameraFarmland.SetOffset) is kept.
	/// </summary>
	private void StartMoving()
	{
		if (isMoved)
		{
			return;
		}
		
		restPosition = transform.position;
		isMoved = true;
	}
}

// Stand-in for the FingerGestures v2 input plugin: its static gesture events are raised when the host or a test feeds a gesture.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void DragBeginEventHandler(Vector2 fingerPos, Vector2 startPos);
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void DragEndEventHandler(Vector2 fingerPos);
	public delegate void PinchEventHandler(Vector2 fingerPos1, Vector2 fingerPos2);
	public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

	public static event DragBeginEventHandler OnDragBegin;
	public static event DragMoveEventHandler OnDragMove;
	public static event DragEndEventHandler OnDragEnd;
	public static event DragBeginEventHandler OnTwoFingerDragBegin;
	public static event DragMoveEventHandler OnTwoFingerDragMove;
	public static event DragEndEventHandler OnTwoFingerDragEnd;
	public static event PinchEventHandler OnPinchBegin;
	public static event PinchMoveEventHandler OnPinchMove;
	public static event PinchEventHandler OnPinchEnd;

	static FingerGestures()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		OnDragBegin = null;
		OnDragMove = null;
		OnDragEnd = null;
		OnTwoFingerDragBegin = null;
		OnTwoFingerDragMove = null;
		OnTwoFingerDragEnd = null;
		OnPinchBegin = null;
		OnPinchMove = null;
		OnPinchEnd = null;
	}

	/// <summary>
	/// Fires begin, one move and end in a single call; the real plugin raises these from touch
	/// input across frames, which this stub never reads.
	/// </summary>
	public static void RaiseDrag(Vector2 pStart, Vector2 pDelta)
	{
		if (OnDragBegin != null) OnDragBegin(pStart, pStart);
		if (OnDragMove != null) OnDragMove(pStart + pDelta, pDelta);
		if (OnDragEnd != null) OnDragEnd(pStart + pDelta);
	}

	public static void RaiseTwoFingerDrag(Vector2 pStart, Vector2 pDelta)
	{
		if (OnTwoFingerDragBegin != null) OnTwoFingerDragBegin(pStart, pStart);
		if (OnTwoFingerDragMove != null) OnTwoFingerDragMove(pStart + pDelta, pDelta);
		if (OnTwoFingerDragEnd != null) OnTwoFingerDragEnd(pStart + pDelta);
	}

	/// <summary>
	/// The same two positions go to begin, move and end; only the move carries pDelta.
	/// </summary>
	public static void RaisePinch(Vector2 pFingerPos1, Vector2 pFingerPos2, float pDelta)
	{
		if (OnPinchBegin != null) OnPinchBegin(pFingerPos1, pFingerPos2);
		if (OnPinchMove != null) OnPinchMove(pFingerPos1, pFingerPos2, pDelta);
		if (OnPinchEnd != null) OnPinchEnd(pFingerPos1, pFingerPos2);
	}
}

// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: touches and keys the host sets for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public enum KeyCode
	{
		Escape = 27
	}

	/// <summary>
	/// Unity's Touch also carries tapCount, deltaTime and more; only these four values exist here.
	/// </summary>
	public struct Touch
	{
		public Touch(int pFingerId, Vector2 pPosition, Vector2 pDeltaPosition, TouchPhase pPhase)
		{
			fingerId = pFingerId;
			position = pPosition;
			deltaPosition = pDeltaPosition;
			phase = pPhase;
		}

		public int fingerId { get; }
		public Vector2 position { get; }
		public Vector2 deltaPosition { get; }
		public TouchPhase phase { get; }
	}

	public static class Input
	{
		static Touch[] currTouches = new Touch[0];
		static readonly List<KeyCode> keysUp = new List<KeyCode>();

		public static int touchCount { get { return currTouches.Length; } }

		public static Touch GetTouch(int index) { return currTouches[index]; }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		// Seen during the next Engine.Step only.
		public static void SetTouches(params Touch[] pTouches) { currTouches = pTouches ?? new Touch[0]; }

		public static void SetKeyUp(KeyCode pKey) { keysUp.Add(pKey); }

		internal static void Clear()
		{
			currTouches = new Touch[0];
			keysUp.Clear();
		}
	}
}

// Stand-in for UnityEngine's yield instructions (YieldInstruction, WaitForSeconds, WaitForFixedUpdate,
// WaitForEndOfFrame, Coroutine, AsyncOperation); Engine resumes coroutines on them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// Unlike Unity's opaque handle, this Coroutine keeps its run's state: owner, method,
	/// enumerator stack and wait fields.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int phase;
		internal int readyFrame;
		internal double until;
		internal bool done;

		internal Coroutine(MonoBehaviour pOwner, string pMethod)
		{
			owner = pOwner;
			method = pMethod;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}

// Stand-in for the Unity player loop: the host and tests drive frames of simulated time (0.02 s) through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Only Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy, OnApplicationPause and
	/// Invoke calls are sent; Unity's FixedUpdate and LateUpdate messages never arrive, and OnGUI
	/// runs once per frame, not once per GUI event.
	/// </summary>
	public static class Engine
	{
		internal const int PhaseStart = 1, PhaseFixed = 2, PhaseUpdate = 3, PhaseCoroutines = 4, PhaseGUI = 5, PhaseEndOfFrame = 6, PhaseLate = 7;

		internal sealed class PendingInvoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;

			internal PendingInvoke(MonoBehaviour pOwner, string pMethod, double pDue)
			{
				owner = pOwner;
				method = pMethod;
				due = pDue;
			}
		}

		public static Action<string> SceneBuilder;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "unity_standin_playerprefs.json");
		internal static event Action Resetting;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly Queue<KeyValuePair<string, AsyncOperation>> loads = new Queue<KeyValuePair<string, AsyncOperation>>();
		internal static int frame;
		internal static double time;
		internal static int phase;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// A fresh engine: every object gone without messages, time and input cleared, device settings back to defaults.
		public static void Reset()
		{
			foreach (GameObject curr in objects)
			{
				curr.destroyed = true;
				curr.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			loads.Clear();
			frame = 0;
			time = 0;
			phase = 0;
			Input.Clear();
			Resources.registered.Clear();
			Resources.cache.Clear();
			Screen.SetResolution(960, 640, true);
			Application.platform = RuntimePlatform.Android;
			Application.systemLanguage = SystemLanguage.English;
			Application.targetFrameRate = -1;
			Application.temporaryCachePath = Path.Combine(Path.GetTempPath(), "unity_standin_cache");
			SystemInfo.operatingSystem = "Android OS 4.4.2 / API-19";
			Random.Reset();
			PlayerPrefs.Load();
			if (Resetting != null)
			{
				Resetting();
			}
		}

		static void SendPendingStarts()
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour curr in behaviours.ToArray())
				{
					if (!curr.started && curr.enabledSent)
					{
						curr.started = any = true;
						Send(curr, "Start");
					}
				}
			}
		}

		// One frame: Start, fixed-update coroutines, Update, Invoke and coroutines, OnGUI, end-of-frame coroutines,
		// a pending level load, then pending destroys; the frame's input is cleared after it.
		public static void Step()
		{
			frame++;
			time = frame * 0.02;
			phase = PhaseStart;
			SendPendingStarts();
			// Unity runs the fixed step zero or more times per frame; here WaitForFixedUpdate
			// coroutines resume exactly once per frame.
			phase = PhaseFixed;
			ResumeCoroutines();
			phase = PhaseUpdate;
			SendToRunning("Update");
			phase = PhaseCoroutines;
			foreach (PendingInvoke curr in invokes.ToArray())
			{
				if (time + 1e-6 >= curr.due && invokes.Remove(curr) && curr.owner)
				{
					Send(curr.owner, curr.method);
				}
			}
			ResumeCoroutines();
			phase = PhaseGUI;
			SendToRunning("OnGUI");
			// Objects made during this frame get their Start before its end, as in Unity.
			SendPendingStarts();
			phase = PhaseEndOfFrame;
			ResumeCoroutines();
			phase = PhaseLate;
			while (loads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> curr = loads.Dequeue();
				foreach (GameObject obj in objects.ToArray())
				{
					if (obj.transform.parent == null && !obj.keepOnLoad)
					{
						DestroyNow(obj);
					}
				}
				if (SceneBuilder != null)
				{
					SceneBuilder(curr.Key);
				}
				curr.Value.isDone = true;
			}
			while (destroyQueue.Count > 0)
			{
				Object[] tmp = destroyQueue.ToArray();
				destroyQueue.Clear();
				Array.ForEach(tmp, DestroyNow);
			}
			Input.Clear();
			phase = 0;
		}

		public static void Run(float pSeconds)
		{
			double end = time + pSeconds - 1e-6;
			while (time < end)
			{
				Step();
			}
		}

		public static void RegisterAsset(string pName, Object pAsset)
		{
			GameObject tmp = pAsset as GameObject;
			if (tmp != null)
			{
				foreach (GameObject curr in tmp.Tree())
				{
					curr.isAsset = true;
					objects.Remove(curr);
					foreach (Component comp in curr.components)
					{
						if (comp is MonoBehaviour)
						{
							behaviours.Remove((MonoBehaviour)comp);
							StopCoroutines((MonoBehaviour)comp, null);
						}
					}
				}
			}
			Resources.registered[pName] = pAsset;
		}

		public static void Pause(bool pPaused)
		{
			foreach (MonoBehaviour curr in behaviours.ToArray())
			{
				Send(curr, "OnApplicationPause", pPaused);
			}
		}

		static void SendToRunning(string pMessage)
		{
			foreach (MonoBehaviour curr in behaviours.ToArray())
			{
				if (curr.started && curr.enabledSent && !curr.destroyed)
				{
					Send(curr, pMessage);
				}
			}
		}

		// Brings a MonoBehaviour's messages in line with its state: Awake once active, OnEnable/OnDisable as it turns
		// on or off; an inactive object's coroutines stop.
		internal static void Refresh(MonoBehaviour b)
		{
			if (b.destroyed || b.gameObject.isAsset)
			{
				return;
			}
			if (b.gameObject.activeInHierarchy && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			bool on = b.gameObject.activeInHierarchy && b.enabled && !b.destroyed;
			if (on != b.enabledSent)
			{
				b.enabledSent = on;
				Send(b, on ? "OnEnable" : "OnDisable");
			}
			if (!b.gameObject.activeInHierarchy)
			{
				StopCoroutines(b, null);
			}
		}

		internal static void RefreshTree(GameObject g)
		{
			if (g.isAsset)
			{
				return;
			}
			foreach (GameObject curr in g.Tree())
			{
				foreach (Component comp in curr.components.ToArray())
				{
					if (comp is MonoBehaviour)
					{
						Refresh((MonoBehaviour)comp);
					}
				}
			}
		}

		// An instantiated copy enters the scene and gets its messages.
		internal static void GoLive(GameObject g)
		{
			foreach (GameObject curr in g.Tree())
			{
				curr.isAsset = false;
				objects.Add(curr);
				foreach (Component comp in curr.components)
				{
					if (comp is MonoBehaviour)
					{
						behaviours.Add((MonoBehaviour)comp);
					}
				}
			}
			RefreshTree(g);
		}

		internal static void QueueDestroy(Object pObj)
		{
			if (!destroyQueue.Contains(pObj))
			{
				destroyQueue.Add(pObj);
			}
		}

		static void DestroyNow(Object pObj)
		{
			// A Transform is skipped without a message; Unity logs an error that a Transform
			// component can't be destroyed.
			if (pObj.destroyed || pObj is Transform)
			{
				return;
			}
			GameObject g = pObj as GameObject;
			List<Component> parts = new List<Component>();
			if (g != null)
			{
				g.Tree().ForEach(curr => parts.AddRange(curr.components));
			}
			else if (pObj is Component)
			{
				parts.Add((Component)pObj);
			}
			foreach (Component curr in parts)
			{
				MonoBehaviour tmp = curr as MonoBehaviour;
				if (tmp != null && tmp.enabledSent)
				{
					tmp.enabledSent = false;
					Send(tmp, "OnDisable");
				}
			}
			foreach (Component curr in parts)
			{
				MonoBehaviour tmp = curr as MonoBehaviour;
				if (tmp != null && tmp.awoken)
				{
					Send(tmp, "OnDestroy");
				}
			}
			foreach (Component curr in parts)
			{
				curr.destroyed = true;
				if (curr is MonoBehaviour)
				{
					behaviours.Remove((MonoBehaviour)curr);
					StopCoroutines((MonoBehaviour)curr, null);
					invokes.RemoveAll(i => i.owner == curr);
				}
				if (curr is Transform)
				{
					curr.gameObject.destroyed = true;
					objects.Remove(curr.gameObject);
				}
				else if ((object)g == null)
				{
					curr.gameObject.components.Remove(curr);
				}
			}
			// g reads as null by now (destroyed): compared as a plain reference
			if ((object)g != null)
			{
				g.transform.Attach(null);
			}
			pObj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour pOwner, IEnumerator pRoutine, string pMethod)
		{
			if (pRoutine == null)
			{
				return null;
			}
			if (!pOwner.gameObject.activeInHierarchy || pOwner.gameObject.isAsset)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + pOwner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(pOwner, pMethod);
			c.stack.Push(pRoutine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour pOwner, string pMethod)
		{
			foreach (Coroutine curr in coroutines.ToArray())
			{
				if (curr.owner == (object)pOwner && (pMethod == null || curr.method == pMethod))
				{
					curr.done = true;
					coroutines.Remove(curr);
				}
			}
		}

		static void ResumeCoroutines()
		{
			foreach (Coroutine curr in coroutines.ToArray())
			{
				if (!curr.done && curr.phase == phase && curr.readyFrame <= frame
					&& (!(curr.wait is WaitForSeconds) || time + 1e-6 >= curr.until)
					&& (!(curr.wait is AsyncOperation) || ((AsyncOperation)curr.wait).isDone))
				{
					Resume(curr);
				}
			}
		}

		// Runs a coroutine to its next yield and files it under the phase that yield waits for.
		static void Resume(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					c.done = true;
					coroutines.Remove(c);
					return;
				}
				if (c.done)
				{
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
					{
						c.done = true;
						coroutines.Remove(c);
						foreach (Coroutine curr in coroutines.ToArray())
						{
							if (curr.wait == c && !curr.done)
							{
								Resume(curr);
							}
						}
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					c.stack.Push((IEnumerator)y);
					continue;
				}
				c.wait = y;
				c.readyFrame = frame + 1;
				c.phase = PhaseCoroutines;
				if (y is WaitForFixedUpdate || y is WaitForEndOfFrame)
				{
					c.phase = y is WaitForFixedUpdate ? PhaseFixed : PhaseEndOfFrame;
					c.readyFrame = phase != 0 && phase < c.phase ? frame : frame + 1;
				}
				else if (y is WaitForSeconds)
				{
					c.until = time + ((WaitForSeconds)y).seconds;
				}
				else if (y is Coroutine && !((Coroutine)y).done)
				{
					c.phase = 0;
				}
				return;
			}
		}

		// Calls a message method by name (private ones too, the most derived first); an IEnumerator result runs as a
		// coroutine, an exception is logged.
		internal static bool Send(MonoBehaviour b, string pName, params object[] pArgs)
		{
			MethodInfo m = FindMethod(b.GetType(), pName, pArgs.Length);
			if (m == null)
			{
				return false;
			}
			try
			{
				IEnumerator tmp = m.Invoke(b, pArgs) as IEnumerator;
				if (tmp != null)
				{
					StartCoroutine(b, tmp, null);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static MethodInfo FindMethod(Type pType, string pName, int pArgCount)
		{
			string key = pType.AssemblyQualifiedName + ":" + pName + ":" + pArgCount;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = pType; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == pName && m.GetParameters().Length == pArgCount)
						{
							found = m;
							break;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}
	}
}

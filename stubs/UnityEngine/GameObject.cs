// Stand-in for UnityEngine.GameObject: components, tag, layer, active state, lookups and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		readonly Transform trans;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		// An asset (prefab) object is outside the scene: no messages until it is instantiated.
		internal GameObject(string pName, bool pAsset)
		{
			name = pName;
			isAsset = pAsset;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			if (!pAsset)
			{
				Engine.objects.Add(this);
			}
		}

		public Transform transform { get { return trans; } }
		/// <summary>
		/// Any string is stored; Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is stored; Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				Engine.RefreshTree(this);
			}
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public T GetComponentInChildren<T>()
		{
			T[] tmp = GetComponentsInChildren<T>();
			return tmp.Length > 0 ? tmp[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject curr in Tree())
			{
				if (curr.activeInHierarchy)
				{
					foreach (Component comp in curr.components)
					{
						if (comp is T)
						{
							found.Add((T)(object)comp);
						}
					}
				}
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent curr in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(curr.requiredType) == null)
				{
					AddComponent(curr.requiredType);
				}
			}
			Component comp = (Component)Activator.CreateInstance(componentType, true);
			comp.go = this;
			components.Add(comp);
			MonoBehaviour tmp = comp as MonoBehaviour;
			if (tmp != null && !isAsset)
			{
				Engine.behaviours.Add(tmp);
				Engine.Refresh(tmp);
			}
			return comp;
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy); }

		/// <summary>
		/// Only whole names match; Unity's Find also takes a path of names joined by slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		// Calls the method on every MonoBehaviour of this object (an argument-taking one first); none is an error.
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component comp in components.ToArray())
			{
				MonoBehaviour tmp = comp as MonoBehaviour;
				if (tmp != null)
				{
					received |= Engine.Send(tmp, methodName, value) || Engine.Send(tmp, methodName);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// This object and its descendants, parents first.
		internal List<GameObject> Tree()
		{
			List<GameObject> found = new List<GameObject> { this };
			for (int i = 0; i < found.Count; i++)
			{
				foreach (Transform child in found[i].trans.children)
				{
					found.Add(child.gameObject);
				}
			}
			return found;
		}
	}
}

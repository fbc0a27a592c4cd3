// Stand-in for UnityEngine.Object: names, instance ids, Destroy/Instantiate/Find and Unity's destroyed-object-is-null test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int instanceId = ++lastId;
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public override bool Equals(object other)
		{
			Object tmp = other as Object;
			return (!ReferenceEquals(tmp, null) || other == null) && this == tmp;
		}

		public override int GetHashCode() { return instanceId; }

		static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xDead = IsDead(x), yDead = IsDead(y);
			return xDead || yDead ? xDead && yDead : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsDead(exists); }

		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.QueueDestroy(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject tmp = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (tmp != null)
			{
				tmp.keepOnLoad = true;
			}
		}

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] tmp = FindObjectsOfType(type);
			return tmp.Length > 0 ? tmp[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject curr in Engine.objects)
			{
				if (!curr.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(curr))
				{
					found.Add(curr);
				}
				foreach (Component comp in curr.components)
				{
					if (type.IsInstanceOfType(comp))
					{
						found.Add(comp);
					}
				}
			}
			return found.ToArray();
		}

		// Copies the tree of a GameObject (or of a component's object): every instance field of every component,
		// references into the copied tree remapped to the copies, containers copied; then the copy goes live.
		static Object Clone(Object original, bool pPlace, Vector3 pPosition, Quaternion pRotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (src == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.instanceId = ++lastId;
				return copy;
			}
			Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = pPlace ? pPosition : src.transform.position;
			root.transform.localRotation = pPlace ? pRotation : src.transform.rotation;
			foreach (Object curr in new List<Object>(map.Values))
			{
				Component comp = curr as Component;
				if (comp == null || comp is Transform)
				{
					continue;
				}
				// Every instance field is copied, private and non-serialized ones included;
				// Unity's Instantiate copies only serialized fields and leaves the others at their
				// initial values.
				for (Type t = comp.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(comp, Remap(f.GetValue(comp), map));
					}
				}
				comp.AfterClone();
			}
			Engine.GoLive(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, GameObject parent, Dictionary<object, Object> map)
		{
			GameObject go = new GameObject(src.name, true);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null)
			{
				go.transform.Attach(parent.transform);
			}
			foreach (Component comp in src.components)
			{
				if (comp is Transform)
				{
					continue;
				}
				Component copy = (Component)comp.MemberwiseClone();
				copy.instanceId = ++lastId;
				copy.go = go;
				MonoBehaviour tmp = copy as MonoBehaviour;
				if (tmp != null)
				{
					tmp.awoken = tmp.started = tmp.enabledSent = false;
				}
				go.components.Add(copy);
				map[comp] = copy;
			}
			foreach (Transform child in src.transform.children)
			{
				CopyTree(child.gameObject, go, map);
			}
			return go;
		}

		static object Remap(object pValue, Dictionary<object, Object> map)
		{
			Object tmp;
			if (pValue is Object)
			{
				return map.TryGetValue(pValue, out tmp) ? tmp : pValue;
			}
			if (pValue is Delegate || pValue == null)
			{
				return null;
			}
			if (pValue is Array)
			{
				Array copy = (Array)((Array)pValue).Clone();
				for (int i = 0; copy.Rank == 1 && !copy.GetType().GetElementType().IsValueType && i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			if (pValue.GetType().IsGenericType && pValue is IList)
			{
				IList copy = (IList)Activator.CreateInstance(pValue.GetType());
				foreach (object curr in (IList)pValue)
				{
					copy.Add(Remap(curr, map));
				}
				return copy;
			}
			// Dictionaries, which Unity does not serialize, are copied here with only their values
			// remapped, not their keys.
			if (pValue.GetType().IsGenericType && pValue is IDictionary)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(pValue.GetType());
				foreach (DictionaryEntry curr in (IDictionary)pValue)
				{
					copy[curr.Key] = Remap(curr.Value, map);
				}
				return copy;
			}
			// Other reference values, such as plain class instances, end up shared by the original
			// and the copy; Unity gives each copy its own instance of a serialized class field.
			return pValue;
		}
	}
}

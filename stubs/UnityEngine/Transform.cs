// Stand-in for UnityEngine.Transform and Space: the parent-child hierarchy with local and world position, rotation, scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Transform parentTrans;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform()
		{
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTrans == null ? localPos : parentTrans.TransformPoint(localPos); }
			set { localPos = parentTrans == null ? value : parentTrans.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTrans == null ? localRot : parentTrans.rotation * localRot; }
			set { localRot = parentTrans == null ? value : Quaternion.Inverse(parentTrans.rotation) * value; }
		}

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTrans == null ? localScl : Vector3.Scale(parentTrans.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		// Setting the parent keeps the world position, rotation and scale (Unity 4).
		public Transform parent
		{
			get { return parentTrans; }
			set
			{
				Vector3 tmpPos = position;
				Quaternion tmpRot = rotation;
				Vector3 tmpScale = lossyScale;
				Attach(value);
				position = tmpPos;
				rotation = tmpRot;
				localScl = value == null ? tmpScale : Divide(tmpScale, value.lossyScale);
				Engine.RefreshTree(gameObject);
			}
		}

		internal void Attach(Transform pParent)
		{
			if (parentTrans != null)
			{
				parentTrans.children.Remove(this);
			}
			parentTrans = pParent;
			if (pParent != null)
			{
				pParent.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		// A name or a path of names ("a/b") below this transform.
		public Transform Find(string name)
		{
			Transform curr = this;
			foreach (string part in name.Split('/'))
			{
				curr = curr.children.Find(c => c.name == part);
				if (curr == null)
				{
					return null;
				}
			}
			return curr;
		}

		public Transform FindChild(string name) { return Find(name); }

		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				localRot = localRot * Quaternion.AngleAxis(angle, axis);
			}
			else
			{
				rotation = Quaternion.AngleAxis(angle, axis) * rotation;
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		internal Vector3 TransformPoint(Vector3 pPoint)
		{
			Vector3 tmp = localPos + localRot * Vector3.Scale(localScl, pPoint);
			return parentTrans == null ? tmp : parentTrans.TransformPoint(tmp);
		}

		internal Vector3 InverseTransformPoint(Vector3 pPoint)
		{
			Vector3 tmp = parentTrans == null ? pPoint : parentTrans.InverseTransformPoint(pPoint);
			return Divide(Quaternion.Inverse(localRot) * (tmp - localPos), localScl);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}
	}
}

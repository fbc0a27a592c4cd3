// Stand-in for UnityEngine.Physics: ray casts against the enabled BoxColliders of active objects (oriented boxes).
namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Object currObj in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				BoxCollider curr = (BoxCollider)currObj;
				if (!curr.enabled || !curr.gameObject.activeInHierarchy || ((1 << curr.gameObject.layer) & layerMask) == 0)
				{
					continue;
				}
				Transform tmpTrans = curr.transform;
				Vector3 scale = tmpTrans.lossyScale;
				if (scale.x == 0f || scale.y == 0f || scale.z == 0f)
				{
					continue;
				}
				// Into the box's local space; t along the ray stays the world distance.
				Quaternion inv = Quaternion.Inverse(tmpTrans.rotation);
				Vector3 p = inv * (ray.origin - tmpTrans.position);
				Vector3 d = inv * ray.direction;
				p = new Vector3(p.x / scale.x, p.y / scale.y, p.z / scale.z) - curr.center;
				d = new Vector3(d.x / scale.x, d.y / scale.y, d.z / scale.z);
				Vector3 half = curr.size * 0.5f;
				half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
				float near, far;
				if (!Bounds.Slabs(p, d, half, out near, out far) || near < 0f || near > distance || (found && near >= hitInfo.distance))
				{
					continue;
				}
				found = true;
				hitInfo.distance = near;
				hitInfo.point = ray.GetPoint(near);
				hitInfo.collider = curr;
			}
			return found;
		}
	}
}

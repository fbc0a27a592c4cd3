// Stand-in for UnityEngine.Collider and UnityEngine.BoxCollider: shapes Physics.Raycast tests against.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}
}

// Stand-in for UnityEngine.Ray and UnityEngine.RaycastHit: a half-line and the result of Physics.Raycast.
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 mOrigin;
		Vector3 mDirection;

		public Ray(Vector3 pOrigin, Vector3 pDirection) { mOrigin = pOrigin; mDirection = pDirection.normalized; }

		public Vector3 origin { get { return mOrigin; } }
		public Vector3 direction { get { return mDirection; } }

		public Vector3 GetPoint(float distance) { return mOrigin + mDirection * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}

// Stand-in for UnityEngine.Camera: a perspective camera that maps screen points to rays; Render draws nothing.
namespace UnityEngine
{
	/// <summary>
	/// Pixel coordinates and aspect always come from Screen size, even when targetTexture is set;
	/// Unity then measures them against the texture.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public int cullingMask = -1;
		public RenderTexture targetTexture;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = new Vector3((position.x / Screen.width * 2f - 1f) * tanHalf * aspect,
				(position.y / Screen.height * 2f - 1f) * tanHalf, 1f);
			Quaternion rot = transform.rotation;
			return new Ray(transform.position + rot * (dir * nearClipPlane), rot * dir);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3((p.x / (p.z * tanHalf * aspect) + 1f) * 0.5f * Screen.width,
				(p.y / (p.z * tanHalf) + 1f) * 0.5f * Screen.height, p.z);
		}

		public void Render()
		{
		}
	}
}

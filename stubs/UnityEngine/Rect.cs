// Stand-in for UnityEngine.Rect: a 2D rectangle (x, y, width, height).
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float left, float top, float pWidth, float pHeight) { x = left; y = top; width = pWidth; height = pHeight; }

		public void Set(float left, float top, float pWidth, float pHeight) { x = left; y = top; width = pWidth; height = pHeight; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public bool Contains(Vector2 point)
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}
	}
}

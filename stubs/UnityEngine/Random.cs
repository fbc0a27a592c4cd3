// Stand-in for UnityEngine.Random: a seeded generator, reseeded by Engine.Reset so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random(1);

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		internal static void Reset() { generator = new System.Random(1); }
	}
}

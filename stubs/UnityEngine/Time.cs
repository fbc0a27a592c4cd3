// Stand-in for UnityEngine.Time: simulated time advanced by Engine.Step, 0.02 s a frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static int frameCount { get { return Engine.frame; } }
	}
}

// Stand-in for UnityEngine.Application, RuntimePlatform and SystemLanguage: device settings the host sets, level loading.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23
	}

	public static class Application
	{
		static string cachePath = Path.Combine(Path.GetTempPath(), "unity_standin_cache");

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;

		public static string temporaryCachePath
		{
			get { Directory.CreateDirectory(cachePath); return cachePath; }
			set { cachePath = value; }
		}

		// The load happens at the end of a frame (Engine.Step); the operation is done after it.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation tmp = new AsyncOperation();
			Engine.loads.Enqueue(new KeyValuePair<string, AsyncOperation>(levelName, tmp));
			return tmp;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit() { Debug.Log("Application.Quit"); }
	}
}

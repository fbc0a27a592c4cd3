using System;
using System.IO;
using UnityEngine;

// Boots the game through the host's own setup on fresh player prefs, enters a scene past its daily present, and
// catches what the game logs.
public static class TestHost
{
	static readonly string PREFS = Path.Combine(Path.GetTempPath(), "game_tests_playerprefs_" + System.Environment.ProcessId + ".json");

	// the run's player prefs file goes when the run ends, as the host's does
	static TestHost()
	{
		AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(PREFS);
	}

	public static void Boot(int pWidth = 960, int pHeight = 640, SystemLanguage pLanguage = SystemLanguage.English, string pCountry = null, string pOperatingSystem = "Android OS 4.4.2")
	{
		Engine.PlayerPrefsPath = PREFS;
		File.Delete(Engine.PlayerPrefsPath);
		Host.Boot(pWidth, pHeight, pLanguage, pCountry, pOperatingSystem);
	}

	public static void Enter(SceneId pSceneId)
	{
		Host.Execute("run GameActionSceneSwitch sceneId=" + pSceneId);
		Host.Execute("wait 3");
		GameGuiViewTexturePopupDailyPresent tmpPopup = UnityEngine.Object.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>();
		if (tmpPopup != null && tmpPopup.IsShowed())
		{
			Host.Execute("key escape");
			Host.Execute("wait 1");
		}
	}

	// What the game logs while pAction runs.
	public static string Logged(Action pAction)
	{
		TextWriter tmpOut = Console.Out;
		StringWriter tmpLog = new StringWriter();
		Console.SetOut(tmpLog);
		try
		{
			pAction();
			return tmpLog.ToString();
		}
		finally
		{
			Console.SetOut(tmpOut);
		}
	}
}

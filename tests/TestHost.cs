using System.IO;
using UnityEngine;

// Boots the game through the host's own setup on fresh player prefs, and enters a scene past its daily present.
public static class TestHost
{
	public static void Boot(int pWidth = 960, int pHeight = 640, SystemLanguage pLanguage = SystemLanguage.English, string pCountry = null, string pOperatingSystem = "Android OS 4.4.2")
	{
		Engine.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "game_tests_playerprefs_" + System.Environment.ProcessId + ".json");
		File.Delete(Engine.PlayerPrefsPath);
		Host.Boot(pWidth, pHeight, pLanguage, pCountry, pOperatingSystem);
	}

	public static void Enter(SceneId pSceneId)
	{
		Host.Execute("run GameActionSceneSwitch sceneId=" + pSceneId);
		Host.Execute("wait 3");
		GameGuiViewTexturePopupDailyPresent tmpPopup = Object.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>();
		if (tmpPopup != null && tmpPopup.IsShowed())
		{
			Host.Execute("key escape");
			Host.Execute("wait 1");
		}
	}
}

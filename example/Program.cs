// Starts the game as an Android phone and runs a session: the commands of a file, of standard input, or a short
// default one. Options: --size WxH, --language NAME, --country CODE, --system "Android OS 10", --platform NAME (default
// Android), --prefs FILE (kept; default: a fresh one).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	static readonly string[] DEFAULT_SESSION = {
		"print", "run GameActionSceneSwitch sceneId=Bedroom", "wait 3", "print", "key escape", "wait 1", "print" };

	public static void Main(string[] pArgs)
	{
		int width = 960, height = 640;
		SystemLanguage language = SystemLanguage.English;
		string country = null, file = null, operatingSystem = "Android OS 4.4.2";
		RuntimePlatform platform = RuntimePlatform.Android;
		bool keepPrefs = false;
		Engine.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "example_playerprefs_" + Environment.ProcessId + ".json");
		File.Delete(Engine.PlayerPrefsPath);
		for (int i = 0; i < pArgs.Length; i++)
		{
			switch (pArgs[i])
			{
				case "--size":
					string[] tmpSize = pArgs[++i].Split('x');
					width = int.Parse(tmpSize[0]);
					height = int.Parse(tmpSize[1]);
					break;
				case "--language":
					language = Enum.Parse<SystemLanguage>(pArgs[++i], true);
					break;
				case "--country":
					country = pArgs[++i];
					break;
				case "--system":
					operatingSystem = pArgs[++i];
					break;
				case "--platform":
					platform = Enum.Parse<RuntimePlatform>(pArgs[++i], true);
					break;
				case "--prefs":
					Engine.PlayerPrefsPath = Path.GetFullPath(pArgs[++i]);
					keepPrefs = true;
					break;
				default:
					file = pArgs[i];
					break;
			}
		}

		List<string> lines = new List<string>();
		if (file != null)
		{
			lines.AddRange(File.ReadAllLines(file));
		}
		else if (Console.IsInputRedirected)
		{
			for (string curr = Console.In.ReadLine(); curr != null; curr = Console.In.ReadLine())
			{
				lines.Add(curr);
			}
		}
		if (file == null && lines.TrueForAll(string.IsNullOrWhiteSpace))
		{
			lines.AddRange(DEFAULT_SESSION);
		}

		Host.Boot(width, height, language, country, operatingSystem, platform);
		foreach (string curr in lines)
		{
			try
			{
				Host.Execute(curr);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		if (!keepPrefs)
		{
			File.Delete(Engine.PlayerPrefsPath);
		}
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AndroidVersionTests
{
	// The plugin setup the director does at start, as the game's log shows it.
	static string StartLog(string pOperatingSystem)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			TestHost.Boot(pOperatingSystem: pOperatingSystem);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void TextToSpeechAndTheAlertThemeStartFromAndroid4On()
	{
		string log = StartLog("Android OS 10 / API-29");
		Assert.Contains("EtceteraAndroid.initTTS", log);
		Assert.Contains("EtceteraAndroid.setAlertDialogTheme 2", log);

		Assert.Contains("EtceteraAndroid.initTTS", StartLog("Android OS 4.4.2 / API-19"));
		Assert.DoesNotContain("EtceteraAndroid.initTTS", StartLog("Android OS 2.3.7 / API-10"));
	}
}

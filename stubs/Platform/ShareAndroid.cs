// Stand-in for the Android share helper: the device's country code is a host setting.
using UnityEngine;

public static class ShareAndroid
{
	public static string countryCode = "CN";

	static ShareAndroid()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		countryCode = "CN";
	}

	public static string GetCurrentCountryCode()
	{
		return countryCode;
	}
}

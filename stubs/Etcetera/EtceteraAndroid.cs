// Stand-in for Prime31 Etcetera's Android native calls: an alert stays open until the host or a test picks a button or cancels it.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	private static string[] alertButtons;

	static EtceteraAndroid()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		alertButtons = null;
	}

	public static bool IsAlertShowing
	{
		get { return alertButtons != null; }
	}

	public static void showAlert(string pTitle, string pMessage, string pPositiveButton)
	{
		ShowAlert(pTitle, pMessage, new string[] { pPositiveButton });
	}

	public static void showAlert(string pTitle, string pMessage, string pPositiveButton, string pNegativeButton)
	{
		ShowAlert(pTitle, pMessage, new string[] { pPositiveButton, pNegativeButton });
	}

	/// <summary>
	/// Nothing appears on screen here, unlike the plugin's native dialog; the alert is only
	/// recorded until ClickAlertButton or CancelAlert answers it.
	/// </summary>
	private static void ShowAlert(string pTitle, string pMessage, string[] pButtons)
	{
		alertButtons = pButtons;
		Debug.Log("Alert: " + pTitle + " - " + pMessage + " [" + string.Join("|", pButtons) + "]");
	}

	/// <summary>
	/// Only logs, where the plugin starts Android text-to-speech.
	/// </summary>
	public static void initTTS()
	{
		Debug.Log("EtceteraAndroid.initTTS");
	}

	public static void setAlertDialogTheme(int pTheme)
	{
		Debug.Log("EtceteraAndroid.setAlertDialogTheme " + pTheme);
	}

	public static void ClickAlertButton(string pButtonText)
	{
		if (alertButtons == null || Array.IndexOf(alertButtons, pButtonText) < 0)
		{
			Debug.LogWarning("EtceteraAndroid: no open alert with button " + pButtonText);
			return;
		}
		alertButtons = null;
		EtceteraAndroidManager.alertButtonClicked(pButtonText);
	}

	public static void CancelAlert()
	{
		if (alertButtons == null)
		{
			Debug.LogWarning("EtceteraAndroid: no open alert to cancel");
			return;
		}
		alertButtons = null;
		EtceteraAndroidManager.alertCancelled();
	}
}

// Stand-in for Prime31 Etcetera's Android manager: raises the alert events when EtceteraAndroid's alert is answered.
using System;
using UnityEngine;

public class EtceteraAndroidManager : MonoBehaviour
{
	public static event Action<string> alertButtonClickedEvent;
	public static event Action alertCancelledEvent;

	static EtceteraAndroidManager()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		alertButtonClickedEvent = null;
		alertCancelledEvent = null;
	}

	internal static void alertButtonClicked(string pButtonText)
	{
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(pButtonText);
	}

	internal static void alertCancelled()
	{
		if (alertCancelledEvent != null) alertCancelledEvent();
	}
}

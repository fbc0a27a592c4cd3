// Stand-in for the Tallenor ad and analytics controller: shows no ad; timed analytics events are logged.
using UnityEngine;

public class TallenorAdRewardController
{
	private static TallenorAdRewardController sharedController;

	public bool mInterstitialEnd = true;

	static TallenorAdRewardController()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		sharedController = null;
	}

	public static TallenorAdRewardController SharedController
	{
		get
		{
			if (sharedController == null)
			{
				sharedController = new TallenorAdRewardController();
			}
			return sharedController;
		}
	}

	public bool IsChartboostShow
	{
		get { return false; }
	}

	public void InitAdReward()
	{
		Debug.Log("TallenorAdRewardController.InitAdReward (no ads)");
	}

	public bool InterstitialShow(string pLocation)
	{
		Debug.Log("TallenorAdRewardController.InterstitialShow " + pLocation + ": no ad");
		return false;
	}

	public bool AppShelfLocationIsReady(string pLocation)
	{
		return false;
	}

	public void AppShelfShow(string pLocation)
	{
		Debug.Log("TallenorAdRewardController.AppShelfShow " + pLocation + ": no ad");
	}

	public void ActivitiesTimeCountNotWithPara(string pEventName)
	{
		Debug.Log("Analytics: timed event start " + pEventName);
	}

	public void EndActivitiesTimeCountNotWithPara(string pEventName)
	{
		Debug.Log("Analytics: timed event end " + pEventName);
	}
}

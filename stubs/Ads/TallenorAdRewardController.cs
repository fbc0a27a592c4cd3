// Stand-in for the Tallenor ad and analytics controller: shows no ad unless a test has one loaded; the app shelf is ready only once the host or a test says it loaded (nothing is fetched); timed analytics events are logged.
using UnityEngine;

public class TallenorAdRewardController
{
	private static TallenorAdRewardController sharedController;

	public bool mInterstitialEnd = true;

	// Host and test hook: the more-apps shelf has loaded.
	public bool appShelfReady = false;

	// Test hook: an interstitial has loaded; once shown it stays up until mInterstitialEnd is set.
	public bool interstitialReady = false;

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
		Debug.Log("TallenorAdRewardController.InterstitialShow " + pLocation + (interstitialReady ? ": shown" : ": no ad"));
		return interstitialReady;
	}

	public bool AppShelfLocationIsReady(string pLocation)
	{
		return appShelfReady;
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

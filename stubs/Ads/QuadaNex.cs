// Stand-in for the QuadaNex SDK wrapper: its app shelf is the ad controller's; its AppsFlyer service only logs.
using UnityEngine;

public class QuadaNex
{
	private static QuadaNex sharedController;

	private QuadaNexAppFlyerService appFlyerService = new QuadaNexAppFlyerService();

	static QuadaNex()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		sharedController = null;
	}

	public static QuadaNex SharedController
	{
		get
		{
			if (sharedController == null)
			{
				sharedController = new QuadaNex();
			}
			return sharedController;
		}
	}

	public QuadaNexAppFlyerService AppFlyerService
	{
		get { return appFlyerService; }
	}

	public bool AppShelfLocationIsReady(string pLocation)
	{
		return TallenorAdRewardController.SharedController.AppShelfLocationIsReady(pLocation);
	}
}

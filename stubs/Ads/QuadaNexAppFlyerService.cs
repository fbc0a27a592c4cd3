// Stand-in for the AppsFlyer service of QuadaNex: purchase reports are logged, nothing is sent.
using UnityEngine;

public class QuadaNexAppFlyerService
{
	public void ReportPurchase(string pPrice, string pCurrency)
	{
		Debug.Log("AppsFlyer: purchase " + pPrice + " " + pCurrency);
	}
}

// Stand-in for RenreRia's embedded "more apps" advertising: a component on its own object; InitAd only logs, nothing is fetched.
using UnityEngine;

namespace RenreRia.EmbeddedAdvertising
{
	public class SelbeTec : MonoBehaviour
	{
		private static SelbeTec sharedController;

		static SelbeTec()
		{
			Engine.Resetting += Clear;
		}

		private static void Clear()
		{
			sharedController = null;
		}

		public static SelbeTec SharedController
		{
			get
			{
				if (sharedController == null)
				{
					sharedController = new GameObject("SelbeTec").AddComponent<SelbeTec>();
				}
				return sharedController;
			}
		}

		public static void InitAd(string pUrl)
		{
			Debug.Log("SelbeTec.InitAd " + pUrl + " (not fetched)");
		}
	}
}

// Stand-in for RenreRia's platform helpers: OpenUrl goes to Application.OpenURL (logged only).
using UnityEngine;

namespace RenreRia.GlobalCommon
{
	public static class TallenorPlatformSpecialSettings
	{
		public static void OpenUrl(string pUrl, bool pInApp)
		{
			Application.OpenURL(pUrl);
		}
	}
}

// Stand-in for the publishing SDK's manager: consumes no back key.
namespace TabTale.Plugins.PSDK
{
	public class PSDKMgr
	{
		private static readonly PSDKMgr instance = new PSDKMgr();

		public static PSDKMgr Instance
		{
			get { return instance; }
		}

		public bool OnBackPressed()
		{
			return false;
		}
	}
}

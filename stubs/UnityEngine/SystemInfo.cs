// Stand-in for UnityEngine.SystemInfo: the device's operating system string, set by the host.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string operatingSystem { get; set; } = "Android OS 4.4.2 / API-19";
	}
}

// Stand-in for the Unity Ads service (UnityEngine.Advertisements), not the service itself: no video
// is fetched; Initialize makes an ad ready and Show reports it as a line on the console.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
		}

		public static bool isReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Engine.Report ("ad video shown");
		}
	}
}

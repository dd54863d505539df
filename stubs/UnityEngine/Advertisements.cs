// Stand-in for Unity Ads (UnityEngine.Advertisements): no video service here. Show after
// Initialize plays the video to its end (Finished); before Initialize it fails (Failed).
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public bool pause;
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		/// <summary>True, as on a phone; the host may say the device has no Unity Ads.</summary>
		public static bool isSupported = true;

		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Debug.Log("Unity Ads: initialized " + appId);
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log(initialized ? "Unity Ads: video played to the end" : "Unity Ads: not initialized, video failed");
			options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

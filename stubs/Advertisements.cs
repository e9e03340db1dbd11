// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network is reached. Ads are ready once
// Initialize has run, and every ad shown plays to its end. The host reads how many were shown and may
// clear isInitialized to have no ad ready.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;
		public static int shown;

		public static void Initialize (string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady ()
		{
			return isInitialized;
		}

		public static bool IsReady (string placementId)
		{
			return isInitialized;
		}

		public static void Show ()
		{
			Show ("video", new ShowOptions ());
		}

		public static void Show (string placementId, ShowOptions options)
		{
			shown++;
			Debug.Log ("Ad shown: " + placementId);
			if (options.resultCallback != null)
			{
				options.resultCallback (ShowResult.Finished);
			}
		}
	}
}

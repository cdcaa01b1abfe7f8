// Stand-in for the Unity Ads service (UnityEngine.Advertisements), headless: an ad is always in stock;
// Show prints that it plays and reports to the caller's callback that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Engine.Log("[ad] " + placementId + " shows");
			Engine.Log("[ad] " + placementId + " finished");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

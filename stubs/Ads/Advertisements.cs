// Stand-in for the Unity Ads service (UnityEngine.Advertisements), headless: an ad is in stock while none is showing;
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
		static bool isShowing;

		public static bool IsReady(string placementId) { return !isShowing; }

		public static void Show(string placementId, ShowOptions options)
		{
			if (isShowing) { if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed); return; }
			isShowing = true;
			Engine.Log("[ad] " + placementId + " shows");
			Engine.Log("[ad] " + placementId + " finished");
			isShowing = false;
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

// Stand-in for the Unity Ads service, which can't be had here: supported, ready once initialised,
// and a shown video plays to its end.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		[Flags]
		public enum DebugLevel { ERROR = 1, WARNING = 2, INFO = 4, DEBUG = 8 }

		public static DebugLevel debugLevel;
		public static bool allowPrecache;
		private static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId, bool testMode) { initialized = true; }

		public static bool isReady (string placementId) { return initialized; }

		public static void Show (string placementId, ShowOptions options) {
			Console.WriteLine("Unity Ads video played");
			options.resultCallback(ShowResult.Finished);
		}
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Failed, Skipped, Finished }
}

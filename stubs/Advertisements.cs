// Stand-in for Unity Ads (UnityEngine.Advertisements): no video; whether ads are supported and how
// a shown ad ends are state that the host sets.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported;
		public static ShowResult outcome;
		static bool initialized;

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
		}

		public static bool isReady (string zoneId) {
			return initialized;
		}

		public static void Show (string zoneId, ShowOptions options) {
			options.resultCallback (outcome);
		}
	}
}

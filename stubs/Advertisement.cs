// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad network that is not rebuilt: no ad
// is fetched or drawn; it records the set-up and counts the ads it would show.
namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static string gameId;
		public static bool testMode;
		public static int shown;
		static bool initialized;

		public static void Initialize (string gameId, bool testMode) {
			Advertisement.gameId = gameId;
			Advertisement.testMode = testMode;
			initialized = true;
		}

		public static bool isReady () {
			return initialized;
		}

		public static void Show () {
			if (isReady ())
				shown++;
		}
	}
}

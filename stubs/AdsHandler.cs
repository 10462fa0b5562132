// Stand-in for AdsHandler, the game's front for its AdMob interstitial and Chartboost ads; the ad
// networks are not rebuilt: no ad is fetched or drawn, and nothing is paid or unlocked.

public class AdsHandler {

	private static AdsHandler instance = null;

	private AdsHandler () { }

	public static AdsHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AdsHandler ();
			}
			return instance;
		}
	}

	public bool interstitialLoaded = false;
	public int interstitialsRequested = 0;
	public int interstitialsShown = 0;
	public int chartboostsShown = 0;

	public void InitializeAdmobInterstitial () {
		interstitialLoaded = true;
		interstitialsRequested++;
	}

	/// <summary>
	/// Shows the loaded interstitial, if any, and clears IsAdReady so that SoundController counts
	/// down to the next one.
	/// </summary>
	public void ShowAdmobInterstitial () {
		if (!interstitialLoaded)
			return;
		interstitialLoaded = false;
		interstitialsShown++;
		GameManager.Instance.IsAdReady = false;
	}

	public void ShowChartboost () {
		chartboostsShown++;
	}
}

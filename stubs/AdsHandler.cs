// Stand-in for the ad and analytics services (AdMob, Chartboost, Google Analytics): no network is
// reached; each call prints one line, "ad: ..." or "analytics: ...".
using System;

/// <summary>
/// Plain C# singleton, like GameManager, so it lives for the whole run.
/// </summary>
public class AdsHandler
{
	private static AdsHandler instance;

	private bool interstitialLoaded;

	public static AdsHandler Instance {
		get {
			if (instance == null) {
				instance = new AdsHandler ();
			}
			return instance;
		}
	}

	public void InitializeAdmobInterstitial ()
	{
		interstitialLoaded = true;
		Console.WriteLine ("ad: AdMob interstitial loaded");
	}

	/// <summary>
	/// Shows the loaded interstitial and uses it up, so that SoundController counts toward the next.
	/// </summary>
	public void ShowAdmobInterstitial ()
	{
		if (!interstitialLoaded) {
			Console.WriteLine ("ad: no AdMob interstitial loaded");
			return;
		}
		interstitialLoaded = false;
		GameManager.Instance.isAdReady = false;
		Console.WriteLine ("ad: AdMob interstitial");
	}

	public void ShowChartboost ()
	{
		Console.WriteLine ("ad: Chartboost");
	}

	public void LogScreenGoogleAnalytic (string screenName)
	{
		Console.WriteLine ("analytics: " + screenName);
	}
}

// Stand-in for the Google Mobile Ads plug-in: only what the game's scripts call. There is no ad network
// here: loads and shows are logged, and an interstitial is loaded once LoadAd was called.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		string adUnitId;

		/// <param name="position">an AdPosition, which the game's copy of the plug-in (src/external) declares</param>
		public BannerView (string adUnitId, AdSize adSize, System.Enum position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) { UnityEngine.Debug.Log ("Banner ad " + adUnitId + " LoadAd"); }
		public void Show () { UnityEngine.Debug.Log ("Banner ad Show"); }
		public void Hide () { UnityEngine.Debug.Log ("Banner ad Hide"); }
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			UnityEngine.Debug.Log ("Interstitial ad " + adUnitId + " LoadAd");
			loaded = true;
		}

		public bool IsLoaded () { return loaded; }
		public void Show () { UnityEngine.Debug.Log ("Interstitial ad Show"); }
	}

	public class AdFailedToLoadEventArgs : System.EventArgs
	{
	}

	public class CustomNativeEventArgs : System.EventArgs
	{
	}
}

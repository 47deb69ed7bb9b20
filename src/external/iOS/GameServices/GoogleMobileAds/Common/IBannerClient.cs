using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IBannerClient
	{
		// Ad event fired when the banner ad has been received.
		event EventHandler<EventArgs> OnAdLoaded;

		// Ad event fired when the banner ad has failed to load.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Ad event fired when the banner ad is opened.
		event EventHandler<EventArgs> OnAdOpening;

		// Ad event fired when the banner ad is closed.
		event EventHandler<EventArgs> OnAdClosed;

		// Ad event fired when the banner ad click causes the user to leave the application.
		event EventHandler<EventArgs> OnAdLeavingApplication;

		// Creates a banner view.
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		// Creates a banner view at the specified position.
		void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

		// Loads an ad.
		void LoadAd(AdRequest request);

		// Shows the banner view.
		void ShowBannerView();

		// Hides the banner view.
		void HideBannerView();

		// Destroys the banner view.
		void DestroyBannerView();
	}
}

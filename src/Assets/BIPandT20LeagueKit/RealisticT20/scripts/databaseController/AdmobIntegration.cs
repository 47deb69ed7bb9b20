/*
 * Wraps the Google Mobile Ads banner and interstitial so UI code can show and hide them through
 * three public calls. Each ad object is created and starts loading the first time a call finds it
 * null, and later calls reuse that same object.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdmobIntegration : MonoBehaviour {

    InterstitialAd interstitial;
    BannerView bannerView;

    void RequestBanner ()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Create a 320x50 banner at the top of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }

    public void showInterstitial()
    {
        // The first call only starts a load and shows nothing. A later call shows the ad once
        // IsLoaded reports true, and otherwise starts a fresh request that replaces the old
        // instance.
        if (this.interstitial == null)
        {
            RequestInterstitial();
        } else if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        } else
        {
            RequestInterstitial();
        }
    }
    public void showBannerAd()
    {
        if (this.bannerView == null)
        {
            RequestBanner();
        } else
        {
            this.bannerView.Show();
        }
    }

    public void hideBannerAd()
    {
        // With no banner yet, one is created, loaded and hidden at once, so a later showBannerAd
        // takes the Show branch.
        if (this.bannerView == null)
        {
            RequestBanner();
            this.bannerView.Hide();
        }
        else
        {
            this.bannerView.Hide();
        }
    }
}

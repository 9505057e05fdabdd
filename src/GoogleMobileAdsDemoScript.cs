/*
 * Loads a banner and an interstitial into static fields using the Android ad unit ids.
 * ShowInterstitial needs RequestInterstitial first, as interstitial starts null, and shows only a
 * loaded ad.
 */
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript {

	public static BannerView bannerView;
	public static InterstitialAd interstitial;

	public static void RequestBanner ()
	{
		bannerView = new BannerView (AdNetworkID_Android.bannerId);
		bannerView.LoadAd (new AdRequest ());
	}

	public static void RequestInterstitial ()
	{
		interstitial = new InterstitialAd (AdNetworkID_Android.interstitialId);
		interstitial.LoadAd (new AdRequest ());
	}

	public static void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}

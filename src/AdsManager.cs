using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ads: one banner and one interstitial, kept across scene loads and reached by every
/// scene through Instance.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static AdsManager Instance;
	public string bannerId = "ca-app-pub-3940256099942544/6300978111";
	public string interstitialId = "ca-app-pub-3940256099942544/1033173712";
	public AdPosition bannerPosition = AdPosition.Bottom;
	public BannerView bannerView;
	public InterstitialAd interstitial;

	void Awake () {
		// The home scene builds a copy on every return to the menu; only the first one stays.
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
		bannerView = new BannerView (bannerId, AdSize.Banner, bannerPosition);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
		requestInterstitial ();
	}

	// An interstitial is shown once, so the next one is requested after each show.
	void requestInterstitial () {
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void showBanner () {
		bannerView.Show ();
	}

	public void hideBanner () {
		bannerView.Hide ();
	}

	public void ShowInterstitail () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			requestInterstitial ();
		}
	}

	public void Levelquit () {
		ShowInterstitail ();
	}

	public void levelfailed () {
		ShowInterstitail ();
	}

	public void Levelcomplete () {
		ShowInterstitail ();
	}

	public void Levelpaused () {
		ShowInterstitail ();
	}
}

// Stand-in for the Google Mobile Ads plugin (an ad service): no ad is fetched or shown. Every
// request loads at once; the banner records whether it is visible and InterstitialAd.shown counts
// the interstitials shown.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public bool visible;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => visible = true;
        public void Show() => visible = true;
        public void Hide() => visible = false;
    }

    public class InterstitialAd
    {
        public static int shown;
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            shown++;
            loaded = false;
        }
    }
}

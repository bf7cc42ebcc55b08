// Stand-ins for the two ad services, which can't be reached here: the AdMob SDK (GoogleMobileAds.Api)
// and Unity Ads (UnityEngine.Advertisements). An ad loads at once, with no network, and a shown ad is
// one printed line.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show() => Console.WriteLine("AdMob: interstitial ad shown");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("Unity Ads: video ad shown");
    }
}

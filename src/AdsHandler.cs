using GoogleMobileAds.Api;

/// <summary>
/// The game's AdMob interstitial: made on first use, it requests its first interstitial at once so
/// that the selection screen has one to show.
/// </summary>
public class AdsHandler
{
    // The store build's ad unit id goes here.
    const string interstitialId = "interstitial";

    static AdsHandler instance;
    InterstitialAd interstitial;

    public static AdsHandler Instance
    {
        get
        {
            if (instance == null)
                instance = new AdsHandler();
            return instance;
        }
    }

    AdsHandler()
    {
        InitializeAdmobInterstitial();
    }

    public void InitializeAdmobInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// An interstitial is shown once; a new one must be requested before the next show.
    /// </summary>
    public void ShowAdmobInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            interstitial = null;
        }
    }
}

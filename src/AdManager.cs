/*
 * Keeps one persistent ad object alive across scenes and gates banner and interstitial ads behind
 * call counters and a saved opt-out flag. Awake makes the first instance the singleton, reads the
 * opt-out value from PlayerPrefs, initializes the SDK and preloads one interstitial. Game code
 * calls showBanner and showInterstitial at set points. Each call advances a static counter, and an
 * ad is requested or shown only when that counter reaches its threshold and ads have not been
 * removed.
 */
using System;
using UnityEngine;

using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {
	public string android_appId = "YOUR_ANDROID_APP_ID";
	public string ios_appId = "YOUR_IOS_APP_ID";
	public string android_banner = "YOUR_ANDROID_BANNER_ID";
	public string android_interstitial = "YOUR_ANDROID_INTERSTITIAL_ID";
	public string ios_banner = "YOUR_IOS_BANNER_ID";
	public string ios_interstitial = "YOUR_IOS_INTERSTITIAL_ID";
	public string android_reward;
	public string ios_reward;
    private static AdManager instance;
    private InterstitialAd interstitial;
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Static, so both counts carry across scene loads.
    /// </summary>
    static int bannerCount;
    static int interstitialCount;
    public int bannerRandomNumber = 2;
    public int interstitialRandomNumber = 2;
    /// <summary>
    /// A value of 2 means ads are removed; any other value leaves them on.
    /// </summary>
    private int isRemoved;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else {
            // A later copy destroys itself and returns before it touches the SDK, the flag or the
            // counters.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        isRemoved = PlayerPrefs.GetInt("remove", 0);
        initialize();
        RequestInterstitial();
    }

    void initialize() {
        MobileAds.Initialize(android_appId);
    }

    public void removeAds() {
        // Saving this lets the next Awake read it back, so ads stay off after a restart.
        isRemoved = 2;
        PlayerPrefs.SetInt("remove", isRemoved);

    }

    void RequestBanner() {
		// The last banner is destroyed before its place is taken, so views don't pile up.
		if (bannerView != null) {
			bannerView.Destroy();
		}
		bannerView = new BannerView(android_banner, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

	}

    void RequestInterstitial() {
        interstitial = new InterstitialAd(android_interstitial);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }

    public void showInterstitial() {
        if(isRemoved != 2)
        {
            // With interstitialRandomNumber at 2 and the count starting at 0, the third call shows
            // an ad and every second call after that does too. If no ad is loaded when the
            // threshold is hit, the count still resets and that chance is lost.
            if (interstitialCount >= interstitialRandomNumber)
            {
                interstitialCount = 0;
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                    // A new ad is loaded only after one has been shown, so the next show has one
                    // ready.
                    RequestInterstitial();
                }
            }
        }
        
            // This counts every call, even when ads are removed.
            interstitialCount++;
    }

    public void showBanner()
    {
        if (isRemoved != 2) {
            if (bannerCount >= bannerRandomNumber)
            {
                bannerCount = 0;
                RequestBanner();
            }
        }
        bannerCount++;
    }
    public void hideBanner() {
        try
        {
            // bannerView is null until the first banner request, so the catch makes hiding do
            // nothing before then.
            bannerView.Hide();
        }
        catch (NullReferenceException)
        {

        }
    }
}

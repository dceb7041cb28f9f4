// Stand-in for the Google Mobile Ads SDK (not its code): no network, so a loaded ad is ready at
// once, and each ad prints what it does.
using System;

namespace GoogleMobileAds.Api {
    public static class MobileAds {
        internal static bool initialized;
        public static void Initialize(string appId) => initialized = true;
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    // An interstitial loads only once the SDK is initialized, and shows once.
    public class InterstitialAd {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = MobileAds.initialized;
        public bool IsLoaded() => loaded;

        public void Show() {
            if (loaded) {
                loaded = false;
                Console.WriteLine("ads: interstitial shown");
            }
        }
    }

    public class BannerView {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => Console.WriteLine("ads: banner shown");
        public void Hide() => Console.WriteLine("ads: banner hidden");
        public void Destroy() => Console.WriteLine("ads: banner destroyed");
    }

    // AdManager only declares a field of this type.
    public class RewardBasedVideoAd { }
}

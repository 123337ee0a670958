// Stand-in for the Google Mobile Ads and Unity Ads SDKs: a load makes an ad ready, a show plays it
// to its end at once and raises the SDK's events in their real order, and it is not ready again
// until the next load. No network is contacted and nothing is shown.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { Console.WriteLine("AdMob initialized"); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs
    {
        /// <summary>
        /// Fixed to "reward" and 1 in this stub; in the real SDK the type and amount come from the
        /// ad unit's reward settings.
        /// </summary>
        public string Type = "reward";
        public double Amount = 1;
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("AdMob interstitial shown");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("AdMob rewarded video shown");
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("AdMob banner shown");
        }

        public void Show()
        {
            if (loaded)
                Console.WriteLine("AdMob banner shown");
        }

        public void Hide() { Console.WriteLine("AdMob banner hidden"); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) { initialized = true; }

        /// <summary>
        /// Ready for any placement id once Initialize has run, unlike the real SDK, which reports
        /// readiness per placement.
        /// </summary>
        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads shown " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

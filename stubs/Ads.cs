// Stand-in for the ad and analytics plug-ins (Android AdMob and Google Analytics, Heyzap,
// Unity Ads): no ad network is reached; each call prints one line saying what was asked.
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    public static readonly T instance = new T();
    public static T Instance { get { return instance; } }
}

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
    public bool IsOnScreen;
    public void Show() { IsOnScreen = true; Debug.Log("AdMob banner shown"); }
    public void Hide() { IsOnScreen = false; Debug.Log("AdMob banner hidden"); }
}

public class AndroidAdMobController
{
    bool interstitialLoaded;
    public void Init(string bannerUnitId) { Debug.Log("AdMob init " + bannerUnitId); }
    public void SetInterstisialsUnitID(string unitId) { Debug.Log("AdMob interstitial unit " + unitId); }
    public void StartInterstitialAd() { Debug.Log("AdMob interstitial started"); }
    /// <summary>
    /// The interstitial counts as loaded at once, unlike AdMob, which loads it over the network and
    /// reports it later.
    /// </summary>
    public void LoadInterstitialAd() { interstitialLoaded = true; Debug.Log("AdMob interstitial loaded"); }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        Debug.Log("AdMob banner created " + anchor + " " + size);
        return new GoogleMobileAdBanner();
    }

    public void ShowInterstitialAd()
    {
        Debug.Log(interstitialLoaded ? "AdMob interstitial shown" : "AdMob interstitial not loaded");
        interstitialLoaded = false;
    }
}

public class AndroidGoogleAnalytics
{
    public void SetTrackerID(string trackerId) { Debug.Log("Analytics tracker " + trackerId); }
    public void StartTracking() { Debug.Log("Analytics tracking started"); }
    public void SendEvent(string category, string action, string label, long value = 0, string key = "", string keyValue = "")
    {
        Debug.Log("Analytics event " + string.Join(" | ", category, action, label, value, key, keyValue));
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId) { initialized = true; Debug.Log("Unity Ads init " + gameId); }
        /// <summary>
        /// IsReady is true as soon as Initialize has run, unlike Unity Ads, which reports ready
        /// only once an ad has loaded.
        /// </summary>
        public static bool IsReady() { return initialized; }
        public static void Show() { Debug.Log("Unity Ads video shown"); }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool Started;
        public static void Start(string publisherId, int options) { Started = true; Debug.Log("Heyzap started " + publisherId); }
    }

    public static class HZInterstitialAd
    {
        // Heyzap fetches its interstitials by itself once it is started.
        public static bool IsAvailable() { return HeyzapAds.Started; }
        public static void Show() { Debug.Log("Heyzap interstitial shown"); }
    }

    public static class HZVideoAd
    {
        public static void Fetch() { Debug.Log("Heyzap video fetched"); }
    }

    public static class HZIncentivizedAd
    {
        static bool fetched;
        public static void Fetch() { fetched = true; Debug.Log("Heyzap rewarded video fetched"); }
        public static void Show()
        {
            Debug.Log(fetched ? "Heyzap rewarded video shown" : "Heyzap rewarded video not fetched");
            fetched = false;
        }
    }
}

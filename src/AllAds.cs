/*
 * Sets up AdMob, Unity Ads, Heyzap and Google Analytics when the component starts, then offers
 * public methods that show or hide ads and send analytics events. Start must run before the show
 * methods, since it creates the banner they use and initializes each SDK. After showing an AdMob
 * interstitial or a Heyzap ad, the code fetches again so that a later call has an ad ready.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.SocialPlatforms;

public class AllAds : MonoBehaviour
{
    private const string MY_BANNERS_AD_UNIT_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
    private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    /// <summary>
    /// Set by the first AllAds to run Start; later components still run the rest of Start but leave
    /// this field unchanged.
    /// </summary>
    public static AllAds Instance;
    public GoogleMobileAdBanner banner;
    
    private void Start()
    {
        if (Instance == null)
        {
            Instance = this;       
        }

        SA_Singleton<AndroidAdMobController>.instance.Init(MY_BANNERS_AD_UNIT_ID);
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);

        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);

        SA_Singleton<AndroidGoogleAnalytics>.instance.SetTrackerID("YOUR_GA_TRACKER_ID");
        SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();

        // The banner is anchored at bottom centre and kept in a field, so the show and hide
        // methods act on this one banner.
        banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
        SA_Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
        HeyzappFetch();
        // Invoke finds ShowAdmobBanner by its name string, so renaming that method breaks this
        // delayed one-second call.
        Invoke("ShowAdmobBanner", 1f);
    }

    public void ShowUnityVideo()
    {
        // When no ad is ready nothing is shown, but the log line still runs.
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        Debug.Log("Unity");
    }

    public void ShowAdmobIntersitial()
    {
        SA_Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd();
        // Loads the next interstitial right after showing, so the next call has one ready.
        SA_Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
        Debug.Log("Int");
    }

    public void ShowAdmobBanner()
    {
        banner.Show();
        Debug.Log("Banner");
    }

    public void DestroyAdmobBanner()
    {
        banner.Hide();
    }

    public void HeyzappFetch()
    {
        HZVideoAd.Fetch();
        HZIncentivizedAd.Fetch();
    }

    public void ShowHeyzAppVideo()
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }

        // Fetches run whether or not an ad was shown.
        HeyzappFetch();
    }

    public void ShowHeyzAppRewardsVideo()
    {
        HZIncentivizedAd.Show();
    }

    public void LogAnalytics()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Category", "Action", "label");

        // Unlike the first event, this one also sends the value 100 and two extra screen
        // parameters.
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Category",
            "Action",
            "label",
            100,
            "screen",
            "main");
    }

    // Update is called once per frame
    void Update ()
    {
	
	}
}

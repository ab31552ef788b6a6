/*
 * Picks and shows a full-screen interstitial ad from Facebook Audience Network (FAN), AdMob or
 * Chartboost. Awake requests a FAN ad and an AdMob ad, and Start waits 1.35 seconds before
 * choosing one: the FAN ad if it has loaded, otherwise AdMob, with a new FAN request made for
 * later. Pressing Escape runs a second chain that tries AdMob first, then two Chartboost locations
 * in turn. The flags isLoaded (FAN) and IsInterstisialsAdReady (AdMob) are the only state the
 * choices read. Both are set by load callbacks and cleared when an ad is shown or opened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AudienceNetwork;
using SA.Common.Pattern;
using ChartboostSDK;

public class INTAd_Start_Snake : MonoBehaviour
{
    /// <summary>
    /// Set by the AdMob loaded event and cleared by its opened event, so INTAds_AdMob only calls
    /// show for an ad that has loaded and not yet opened.
    /// </summary>
    bool IsInterstisialsAdReady;
    const string AdMob_ID_INT = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    InterstitialAd FAN_INT_OBJECT_START;
    /// <summary>
    /// True once the current FAN interstitial reports it has loaded, and cleared when it is shown,
    /// so each loaded ad is shown at most once.
    /// </summary>
    bool isLoaded;

    private void Awake()
    {
        FAN_INT_START_Cache();
        // The unit ID is set before the first load request so that request uses it.
        Singleton<AndroidAdMobController>.Instance.SetInterstisialsUnitID(AdMob_ID_INT);
        Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
        Singleton<AndroidAdMobController>.Instance.OnInterstitialLoaded += OnInterstisialsLoaded;
        Singleton<AndroidAdMobController>.Instance.OnInterstitialOpened += OnInterstisialsOpen;
    }

    private void Start()
    {
        // The 1.35 second delay gives the FAN request made in Awake time to finish before isLoaded
        // is checked.
        StartCoroutine(INTAds_FAN(1.35f));
    }

    private void OnDestroy()
    {
        // Handlers are removed because the singleton controller outlives this component and would
        // otherwise still call into it.
        Singleton<AndroidAdMobController>.Instance.OnInterstitialLoaded -= OnInterstisialsLoaded;
        Singleton<AndroidAdMobController>.Instance.OnInterstitialOpened -= OnInterstisialsOpen;
        if (FAN_INT_OBJECT_START)
            FAN_INT_OBJECT_START.Dispose();
    }

    private void Update()
    {
        // Each Escape press runs the AdMob-first chain once.
        if (Input.GetKeyDown(KeyCode.Escape))
            INTAds_AdMob();
    }

    IEnumerator AdMob_INT_START(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        AdMob_INT_Start();
    }

    void AdMob_INT_Show()
    {
        Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd();
        // A new AdMob ad is requested 5 seconds after showing, so a later request has one ready.
        StartCoroutine(CacheAgainINT(5));
    }

    IEnumerator CacheAgainINT(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
    }

    void AdMob_INT_Start()
    {
        Singleton<AndroidAdMobController>.Instance.StartInterstitialAd();
    }

    //**********************This these methods are used for AdMob INT**********************

    void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }

    void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }

    //**********************End**********************

    //**********************This these methods cache and Show FAN INT

    IEnumerator FAN_INT_START_CacheDelay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        FAN_INT_START_Cache();
    }

    public void FAN_INT_START_Cache()
    {
        // Each call disposes and replaces the previous object, so isLoaded is set only by this new
        // object's load callback.
        if (FAN_INT_OBJECT_START)
            FAN_INT_OBJECT_START.Dispose();
        FAN_INT_OBJECT_START = new InterstitialAd("YOUR_FAN_INTERSTITIAL_PLACEMENT_ID");
        FAN_INT_OBJECT_START.Register(this.gameObject);
        FAN_INT_OBJECT_START.InterstitialAdDidLoad = delegate ()
        {
            isLoaded = true;
        };

        FAN_INT_OBJECT_START.LoadAd();
    }

    public void FAN_INT_START_Show()
    {
        // Does nothing until the load callback has fired, so calling it early is harmless.
        if (isLoaded)
        {
            FAN_INT_OBJECT_START.Show();
            isLoaded = false;
        }
    }
    //**********************End**********************

    IEnumerator INTAds_FAN(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        INTAds_FAN();
    }

    void INTAds_FAN()
    {
        if (isLoaded)
            FAN_INT_START_Show();
        else
        {
            // With no FAN ad ready, a new FAN ad is requested for next time and AdMob is asked to
            // show now.
            FAN_INT_START_Cache();
            AdMob_INT_Show();
        }
    }

    void INTAds_AdMob()
    {
        if (IsInterstisialsAdReady)
            AdMob_INT_Show();
        else
        {
            // A new AdMob ad is requested for later, then Chartboost is tried at TryHotGame and
            // after that at TrendingGame. Any location with nothing ready gets a cache request, so
            // a later press may find an ad there.
            Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
            if (Chartboost.hasInterstitial(CBLocation.TryHotGame))
            {
                Chartboost.showInterstitial(CBLocation.TryHotGame);
            }
            else
            {
                Chartboost.cacheInterstitial(CBLocation.TryHotGame);
                if (Chartboost.hasInterstitial(CBLocation.TrendingGame))
                {
                    Chartboost.showInterstitial(CBLocation.TrendingGame);
                }
                else
                    Chartboost.cacheInterstitial(CBLocation.TrendingGame);
            }
        }
    }

}

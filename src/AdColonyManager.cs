/*
 * Wraps AdColony interstitials. Start configures the SDK with the Android constants and requests
 * an ad with both popups off. The OnRequestInterstitial handler keeps the loaded ad in a field,
 * and ShowAd plays that ad. RequestAd queues a callback on Ads_Event, which runs when the ad
 * closes, or runs at once when the "Remove_Ads" pref is 1 or more. Listeners are cleared after
 * each invoke, so each queued callback runs once. GetRewardAds sends a new request and reports
 * whether an ad is already stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using AdColony;

public class AdColonyManager : MonoBehaviour
{
    private string appId = string.Empty;
    private string zoneId = string.Empty;
    private const string android_appId = "YOUR_ADCOLONY_ANDROID_APP_ID";
    private const string android_zoneId = "YOUR_ADCOLONY_ANDROID_ZONE_ID";
    private const string ios_appId = "xxxxxxxxxxxxxxxxxxx";
    private const string ios_zoneId = "xxxxxxxxxxxxxxxxxxx";

    private InterstitialAd ad;
    public UnityEvent Ads_Event = new UnityEvent();

    void Start()
    {
        Initialize();
        AdOptions options = new AdOptions();
        options.ShowPrePopup = false;
        options.ShowPostPopup = false;
        Ads.RequestInterstitialAd(zoneId, options);
    }

    #region ADS
    private void Initialize()
    {
        appId = android_appId;
        zoneId = android_zoneId;

        Ads.OnConfigurationCompleted += (List<Zone> zones_) =>
        {
            if (zones_ == null || zones_.Count <= 0)
            {
            }
        };

        Ads.OnRequestInterstitial += (InterstitialAd ad_) =>
        {
            // Keeps the latest loaded ad for ShowAd and GetRewardAds.
            ad = ad_;
        };

        Ads.OnRequestInterstitialFailed += () =>
        {
        };

        Ads.OnOpened += (InterstitialAd ad_) =>
        {
        };

        Ads.OnClosed += (InterstitialAd ad_) =>
        {
            // Runs the callbacks queued by RequestAd after the ad closes, then clears them so they
            // do not run again on the next close.
            Ads_Event.Invoke();
            Ads_Event.RemoveAllListeners();
        };

        Ads.OnExpiring += (InterstitialAd ad_) =>
        {
        };

        #region Ads-ShowReward
        //called when reward video ended
        Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) =>
        {
            if (success)
            {
            }
        };
        #endregion

        AppOptions appOptions = new AppOptions();
        appOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;

        //mandatory
        Ads.Configure(appId, appOptions, new string[] { this.zoneId });
    }
    #endregion

    #region Ads-GetReward
    public bool GetRewardAds()
    {
        AdOptions options = new AdOptions();
        options.ShowPrePopup = false;
        options.ShowPostPopup = false;
        Ads.RequestInterstitialAd(zoneId, options);

        // True whenever OnRequestInterstitial has stored an ad, whichever request loaded it.
        if (ad != null)
            return true;
        else
            return false;
    }
    #endregion

    public void RequestAd(UnityAction _Action)
    {
        Ads_Event.AddListener(_Action);
        // GetInt returns 0 for a missing key, so the ad is shown unless Remove_Ads has been saved
        // as 1 or more.
        if (PlayerPrefs.GetInt("Remove_Ads") < 1)
            ShowAd();
        else
        {
            Ads_Event.Invoke();
            Ads_Event.RemoveAllListeners();
        }
    }

    public void ShowAd() 
    {
        // With no stored ad nothing is shown, and the listener queued by RequestAd stays on
        // Ads_Event until a later close.
        if (ad != null)
            Ads.ShowAd(ad);
    }

}

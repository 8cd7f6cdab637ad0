/*
 * Configures AdColony on Start with the app and zone IDs set on this component, then registers
 * handlers on the static Ads events. RequestAd asks for an interstitial in that zone with pre- and
 * post-popups on. The load handler shows the ad, and the reward handler writes the zone, reward
 * name and amount into the Text.
 */
using AdColony;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdColonyControl : MonoBehaviour
{
    public string appID, zoneID;
    public Text tt;
    private UnityEvent Ads_Event = new UnityEvent();

    void Start ()
    {
        ConfigureAds();
        RegisterForAdsCallbacks();
    }

    void ConfigureAds()
    {
        AppOptions appOptions = new AppOptions ();
        appOptions.UserId = "foo";
        appOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;

        // Only zoneID is passed to Configure, so it is the zone that RequestAd later asks for.
        Ads.Configure(appID, appOptions, new string[] { zoneID });
    }

    public void RequestAd()
    {
        tt.text = "調用AdColony影片廣告";

        AdOptions adOptions = new AdOptions();

        adOptions.ShowPrePopup = true;
        adOptions.ShowPostPopup = true;

        Ads.RequestInterstitialAd(zoneID, adOptions);
    }

    void RegisterForAdsCallbacks()
    {
        // Shows each requested ad once it is loaded.
        Ads.OnRequestInterstitial += (InterstitialAd ad) => Ads.ShowAd(ad);
        // The text is written whatever the success flag holds.
        Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) =>
        {
            tt.text = "完成影片廣告:" + zoneId + " " + name + " " + amount;
        };
    }
}

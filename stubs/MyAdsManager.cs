// Plain stand-in of the ad service: no ads are fetched or shown. It keeps whether the banner and
// the native banner are shown, counts the interstitials shown and records "more games" calls.
using UnityEngine;

public class MyAdsManager
{
    static MyAdsManager instance;
    static MyAdsManager() { Engine.resets.Add(() => instance = null); }
    public static MyAdsManager Instance => instance ?? (instance = new MyAdsManager());

    public bool BannerShown { get; private set; }
    public bool NativeBannerShown { get; private set; }
    public int MoreGameCalls { get; private set; }
    int interstitials;

    public void ShowBanner() { BannerShown = true; Debug.Log("Ads: banner shown"); }
    public void HideBanner() { BannerShown = false; Debug.Log("Ads: banner hidden"); }
    public void showNativeBanner() { NativeBannerShown = true; Debug.Log("Ads: native banner shown"); }
    public void hideNativeBanner() { NativeBannerShown = false; Debug.Log("Ads: native banner hidden"); }
    public void ShowInterstitialAd() { interstitials++; Debug.Log("Ads: interstitial shown (" + interstitials + ")"); }
    public int GetNumAdsShow() => interstitials;
    public void ShowMoreGame() { MoreGameCalls++; Debug.Log("Ads: more games"); }
}

/*
 * Checks that the Loading scene hides the banner in favour of the native banner and starts its bar
 * animation after a delay. On the bar's "ShowInterStitial" animation event it shows an
 * interstitial, hides the native banner and opens Loading.NextScreen. The interstitial count stops
 * at eleven, and the scene still changes once that cap is reached.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : EngineTest
{
    [Fact]
    public void LoadingShowsAnInterstitialThenOpensTheNextScreen()
    {
        MyAdsManager.Instance.ShowBanner();
        Loading.NextScreen = "Select";
        Load("Loading");
        Assert.False(MyAdsManager.Instance.BannerShown);
        Assert.True(MyAdsManager.Instance.NativeBannerShown);
        var bar = Find("ThanhLoad").GetComponent<Animator>();
        // The bar's Animator is still off at 0.9 seconds and on by 1.1.
        Engine.Run(0.9f);
        Assert.False(bar.enabled);
        Engine.Run(0.2f);
        Assert.True(bar.enabled);

        // The animation event is raised by hand, and one Step lets its handler run before the
        // asserts.
        Build.AnimationEvent("ThanhLoad", "ShowInterStitial");
        Engine.Step();
        Assert.Equal(1, MyAdsManager.Instance.GetNumAdsShow());
        Assert.False(MyAdsManager.Instance.NativeBannerShown);
        Assert.Equal("Select", Engine.CurrentScene);
    }

    [Fact]
    public void AfterElevenAdsNoMoreAreShownButTheSceneStillLoads()
    {
        for (int i = 0; i < 11; i++) MyAdsManager.Instance.ShowInterstitialAd();
        Loading.NextScreen = "Home";
        Load("Loading");
        Build.AnimationEvent("ThanhLoad", "ShowInterStitial");
        Engine.Step();
        // Still 11 after the event, so no twelfth ad was counted.
        Assert.Equal(11, MyAdsManager.Instance.GetNumAdsShow());
        Assert.Equal("Home", Engine.CurrentScene);
    }
}

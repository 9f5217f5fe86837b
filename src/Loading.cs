/*
 * On Start, swaps the banner ad for a native banner. ShowInterStitial shows an interstitial only
 * while fewer than 11 have been shown, then loads the next scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
    /// <summary>
    /// Name of the scene Next loads; it must be set before Next runs.
    /// </summary>
    public static string NextScreen;
	// Use this for initialization
	void Start () {
        MyAdsManager.Instance.HideBanner();
        MyAdsManager.Instance.showNativeBanner();
	}
    void ShowInterStitial()
    {
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.ShowInterstitialAd();
        }
        Next();
    }
	// Update is called once per frame
	void Update () {
	
	}
    void Next()
    {
        MyAdsManager.Instance.hideNativeBanner();
        Application.LoadLevel(NextScreen);
    }
    void OnDestroy()
    {
    }
} 

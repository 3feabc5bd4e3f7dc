using System;
using GoogleMobileAds.Api;
using UnityEngine;


public class GoogleMobileInterstitialAdScript : MonoBehaviour
{
    private static GoogleMobileInterstitialAdScript instance;

    public static GoogleMobileInterstitialAdScript Instance
    {
        get { return GoogleMobileInterstitialAdScript.instance; }
    }

    void Awake()
    {
        instance = this;
    }


    private InterstitialAd interstitial;

    // Use this for initialization
    void Start()
    {
        RequestInterstitial();
    }

    private void RequestInterstitial()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_ADMOB_IOS_INTERSTITIAL_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif
        // 创建一个插页式广告单元
        this.interstitial = new InterstitialAd(adUnitId);
        // 当广告请求加载后调用回调。
        this.interstitial.OnAdLoaded += this.HandleOnAdLoaded;
        // 当广告请求加载失败后调用回调。
        this.interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        // 广告显示后调用回调。
        this.interstitial.OnAdOpening += this.HandleOnAdOpened;
        // 广告关闭后调用回调。
        this.interstitial.OnAdClosed += this.HandleOnAdClosed;
        // 应用程序离开时边调用回调。
        this.interstitial.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
        // 为插页式广告创建空白广告请求。
        AdRequest request = new AdRequest.Builder().Build();
        // 加载广告
        this.interstitial.LoadAd(request);
    }

    #region Interstitial callback handlers

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);

    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
        this.interstitial.Destroy();
        RequestInterstitial();
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeavingApplication event received");
    }

    #endregion
    public void ShowInterstitialAd()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }
}

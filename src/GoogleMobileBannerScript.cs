using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;


public class GoogleMobileBannerScript : MonoBehaviour
{
    private static GoogleMobileBannerScript instance;
    private BannerView bannerView;
    public static GoogleMobileBannerScript Instance
    {
        get { return GoogleMobileBannerScript.instance; }
    }
    void Awake()
    {
        instance = this;
    }
    public void Start()
    {
#if UNITY_ANDROID
        string appId = "YOUR_ADMOB_ANDROID_APP_ID";
#elif UNITY_IPHONE
        string appId
        = "YOUR_ADMOB_IOS_APP_ID";
#else
        string appId = "unexpected_platform";
#endif
        if (!SaveData.Instance.NoAds)
        {
            GoogleMobileAds.Api.MobileAds.Initialize(appId);
            RequestBanner();
            Debug.LogError("加载banner");
        }

    }

    private void RequestBanner()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_ANDROID_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_ADMOB_IOS_BANNER_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        // 创建一个标准大小的底部横幅。
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);


        this.bannerView.OnAdLoaded += this.HandleOnAdLoaded;

        this.bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;

        this.bannerView.OnAdOpening += this.HandleOnAdOpened;

        this.bannerView.OnAdClosed += this.HandleOnAdClosed;

        this.bannerView.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;

        // 加载一个空白广告请求来加载广告至横幅视图
        AdRequest request = new AdRequest.Builder().Build();
        // 发送广告请求以加载广告至横幅视图。
        bannerView.LoadAd(request);
    }

    #region Banner callback handlers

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
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeavingApplication event received");
    }

    public void DestroyBanner()
    {

        bannerView.Destroy();
    }

    #endregion
}

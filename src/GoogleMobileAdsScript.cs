using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoogleMobileAdsScript : MonoBehaviour
{
    private RewardBasedVideoAd rewardBasedVideo;
    private static GoogleMobileAdsScript instance;

    public static GoogleMobileAdsScript Instance
    {
        get { return GoogleMobileAdsScript.instance; }
    }

    void Awake()
    {
        instance = this;

    }

    // Use this for initialization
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

        // Initialize the Google Mobile Ads SDK.
        GoogleMobileAds.Api.MobileAds.Initialize(appId);

        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        this.RequestRewardBasedVideo();
    }

    public void RequestRewardBasedVideo()
    {

#if UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_ANDROID_REWARDED_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_ADMOB_IOS_REWARDED_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }


    public void ShowAds ()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }


    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);

    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }


    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoClosed event received");
        this.RequestRewardBasedVideo();

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        switch (GameManager.Instance.WhitchAd)
        {
            case 1: //关卡界面
                GameManager.Instance.WatchAding = true;
                UIManager.Instance.GetUI<UISlotView>().GetPlayVideoCallBack();
                break;
            case 2:
                UIManager.Instance.GetUI<UIBalanceView>().CallBackVideo();
                break;
            case 3:
                UIManager.Instance.GetUI<UISignView>().GetBei();
                break;
            case 4:
                UIManager.Instance.GetUI<UIShopView>().VideoCallBack();
                break;
            default:
                break;
        }

    }


    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion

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
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeavingApplication event received");
    }

    #endregion
}

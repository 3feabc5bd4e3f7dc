/*
 * Handles the shop. The three crystal packs and the no-ads item are bought by product ID through
 * the Purchaser singleton, and a free video grants 60 stars when its callback fires. Closing the
 * shop decides where to return by checking whether SlotView and BallView still exist. CloseTips
 * hides the product result popup and destroys View.cf's object.
 */
using System.Collections.Generic;
using UnityEngine;
using static Purchaser;

public class ShopViewHandler : UIHandler
{
    public UIShopView View;

    public ShopViewHandler(UIBase component) : base(component)
    {
        View = (UIShopView)component;
        View.OnClickCrystal300 = Crystal300;
        View.OnClickCrystal700 = Crystal700;
        View.OnClickCrystal1800 = Crystal1800;
        View.OnClickRemoveAd = RemoveAd;
        View.OnClickFreeVideo = FreeVideo;
        View.OnVideoCallBack = VideoCallBack;
        View.OnClickCloseView = CloseView;
        View.OnClickCloseProduct = CloseTips;
    }

    void Crystal300()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // The pack buttons differ only in the product ID string passed to BuyProductID.
        MonoSingleton<Purchaser>.Instance.BuyProductID("crystal300");
    }

    void Crystal700()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<Purchaser>.Instance.BuyProductID("crystal700");
    }

    void Crystal1800()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<Purchaser>.Instance.BuyProductID("crystal1800");
    }

    void RemoveAd()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<Purchaser>.Instance.BuyProductID("noads");
    }

    void FreeVideo()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // WhitchAd is set to 4 on GameManager before ShowAds is called.
        MonoSingleton<GameManager>.Instance.WhitchAd = 4;
        GoogleMobileAdsScript.Instance.ShowAds();
    }

    void VideoCallBack()
    {
        // The video reward is a fixed 60 stars, and the product popup shows the same amount.
        SaveData.Instance.StarNum += 60;
        View.ShowProductInfo(60);
        // The Unity object check skips the diamond text refresh when GetUI returns no SlotView.
        if (MonoSingleton<UIManager>.Instance.GetUI<UISlotView>()) { MonoSingleton<UIManager>.Instance.GetUI<UISlotView>().ShowDiamondText(); }
        Dictionary<string, string> ShopVideo = new Dictionary<string, string>();
        ShopVideo.Add("ShopVideo", "1");
        AppsFlyer.trackRichEvent("ShopVideo", ShopVideo);
        MonoSingleton<GameManager>.Instance.logVideoShopEvent(1);
    }


    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.RemoveUI("ShopView");
        // There are three outcomes. With neither SlotView nor BallView present, GameView and
        // SelectView are shown. With BallView present, BallView is shown again. With only SlotView
        // present, nothing is shown here.
        if (!MonoSingleton<UIManager>.Instance.GetUI<UISlotView>()&& !MonoSingleton<UIManager>.Instance.GetUI<UIBallView>())
        {
            MonoSingleton<UIManager>.Instance.ShowUI("GameView");
            MonoSingleton<UIManager>.Instance.ShowUI("SelectView");
        }
        if (MonoSingleton<UIManager>.Instance.GetUI<UIBallView>()) MonoSingleton<UIManager>.Instance.ShowUI("BallView");
    }

    void CloseTips()
    {
        if(View.NoAds.activeSelf) View.NoAds.SetActive(false);
        if (View.CoinsBg.activeSelf) View.CoinsBg.SetActive(false);
        // The Unity null check skips Destroy once the object of View.cf has already been
        // destroyed.
        if (View.cf.gameObject != null) Object.Destroy(View.cf.gameObject);
        View.ProductTips.SetActive(false);
    }
}

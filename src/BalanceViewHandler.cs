/*
 * Turns the result screen's buttons into game actions. The constructor casts the component to
 * UIBalanceView and attaches one callback per button. Each handler except NoThanks first plays the
 * button sound. The handlers then either show an ad, start the "noads" purchase, swap panels, or
 * close "BalanceView" through the UIManager singleton and reset the UIGameView. The GameMode
 * string decides which ball and story resets run.
 */
using System.Collections.Generic;

public class BalanceViewHandler : UIHandler
{
    public UIBalanceView View;

    private Dictionary<string, string> VideoRetryEvent = new Dictionary<string, string>();

    //构造
    public BalanceViewHandler(UIBase component) : base(component)
    {
        // The cast throws if the component is not a UIBalanceView, so this handler only works on
        // that view.
        View = (UIBalanceView)component;

        View.OnClickShowVideo = new OrderCallback(ShowVideo);
        View.OnClickVipOneMore = new OrderCallback(OneMore);
        View.OnClickRetry = new OrderCallback(Retry);
        View.OnClickBack = new OrderCallback(Back);
        View.OnClickRemoveAd = new OrderCallback(RemoveAd);
        View.OnClickNoThanks = new OrderCallback(NoThanks);
    }

    /// <summary>
    ///  点击广告按钮  S02-1-6， S02-2-8
    /// </summary>
    private void ShowVideo()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        // With NoAds set, no video plays and View.CallBackVideo runs directly, so the reward path
        // still runs.
        if (!SaveData.Instance.NoAds)
        {
            MonoSingleton<GameManager>.Instance.WhitchAd = 2;
            // 弹出广告窗口
            GoogleMobileAdsScript.Instance.ShowAds();
        }
        else
        {
            View.CallBackVideo();
        }
    }

    // S02-1-7 ，S02-5-3，菜单键
    private void Back()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        // Back shows SelectView and calls InitialGameView with 0.8f, while Retry passes 0 and
        // stays on the game view.
        MonoSingleton<UIManager>.Instance.ShowUI("SelectView");

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().InitialGameView(0.8f);

        //结算界面关闭
        MonoSingleton<UIManager>.Instance.RemoveUI("BalanceView");

        // The ball reset applies only to Normal and Story, and Story also repositions its story
        // object.
        if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelBallKuang1();
            if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
            {
                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetStoryObjPos2();
            }
        }

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverBallPos();

        // Of the handlers here, only Back calls ShowInisAd, and it does so after all UI changes.
        MonoSingleton<GameManager>.Instance.ShowInisAd();

    }

    // S02-1-8, S02-2-10  重做按钮
    private void Retry()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().InitialGameView(0);

        //结算界面关闭
        MonoSingleton<UIManager>.Instance.RemoveUI("BalanceView");

        // As in Back, the ball reset is limited to Normal and Story, but Retry has no story
        // repositioning and calls ClickOpenShow instead.
        if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelBallKuang1();
        }

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ClickOpenShow();

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverBallPos();

    }

    /// <summary>
    /// 免费再试一次按钮 (这里的试一次指操作球)
    /// </summary>
    private void OneMore()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        //连续次数加一
        MonoSingleton<GameManager>.Instance.ReviveTime++;

        //关闭游戏结束界面 (不是结算界面)
        MonoSingleton<GameManager>.Instance.AnotherPanel = false;

        //结算界面关闭
        MonoSingleton<UIManager>.Instance.RemoveUI("BalanceView");

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ClickOpenShow();
    }


    private void RemoveAd()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        // Purchaser.BuyProductID only logs when the store is not initialised or "noads" is
        // unavailable. On success, ProcessPurchase sets NoAds and adds 1000 StarNum.
        MonoSingleton<Purchaser>.Instance.BuyProductID("noads");
    }

    private void NoThanks()
    {
        // NoThanks plays no sound and swaps the continue area for the normal area without closing
        // the view.
        View.ContinueArea.SetActive(false);

        View.NormalArea.SetActive(true);
    }
}

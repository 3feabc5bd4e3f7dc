using UnityEngine;

public class SlotViewHandler : UIHandler
{
    public UISlotView View;

    public SlotViewHandler(UIBase component) : base(component)
    {
        View = (UISlotView)component;
        View.OnClickFreeSpin = FreeSpin;
        View.OnClickStarSpin = StarSpin;
        View.OnClickVideoSpin = VideoSpin;
        View.OnVideoCallBack = VideoCallBack;
        View.OnClickCloseView = CloseView;
    }

    /// <summary>
    /// Writing LastSpinTime starts the next 4 hours, which the menu's pulse also reads.
    /// </summary>
    void FreeSpin()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        SaveData.Instance.LastSpinTime = System.DateTime.Now;
        View.CanFreeSpin = false;
        View.btn_FreeSpin.interactable = false;
        Spin();
        MonoSingleton<GameManager>.Instance.logFreeSpinEvent("1");
    }

    /// <summary>
    /// With too few stars nothing is spent and the shop opens over this view, which stays open
    /// under it.
    /// </summary>
    void StarSpin()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        if (SaveData.Instance.StarNum >= View.SpinPrice)
        {
            SaveData.Instance.StarNum -= View.SpinPrice;
            View.ShowDiamondText();
            Spin();
            MonoSingleton<GameManager>.Instance.logCoinsSpinEvent("1");
        }
        else
        {
            View.ChangeUI("ShopView");
        }
    }

    void VideoSpin()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // The reward comes back through GetPlayVideoCallBack for WhitchAd 1.
        MonoSingleton<GameManager>.Instance.WhitchAd = 1;
        GoogleMobileAdsScript.Instance.ShowAds();
    }

    void VideoCallBack()
    {
        MonoSingleton<GameManager>.Instance.WatchAding = false;
        Spin();
        MonoSingleton<GameManager>.Instance.logVideoSpinEvent("1");
    }

    /// <summary>
    /// Draws one entry from the three draw pools together, each entry equally likely, grants it and
    /// shows its name.
    /// </summary>
    void Spin()
    {
        GameManager gm = MonoSingleton<GameManager>.Instance;
        int r = Random.Range(0, gm.CjBallList.Count + gm.CjKuangList.Count + gm.CjSprayList.Count);
        string type, name;
        if (r < gm.CjBallList.Count)
        {
            type = "Ball";
            name = gm.CjBallList[r].BallName;
        }
        else if (r < gm.CjBallList.Count + gm.CjKuangList.Count)
        {
            type = "Kuang";
            name = gm.CjKuangList[r - gm.CjBallList.Count].KuangName;
        }
        else
        {
            type = "Spray";
            name = gm.CjSprayList[r - gm.CjBallList.Count - gm.CjKuangList.Count].SprayName;
        }
        SignViewHandler.GetItem(type, name);
        View.text_Prize.text = type + " " + name;
    }

    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.RemoveUI("SlotView");
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        MonoSingleton<UIManager>.Instance.ShowUI("SelectView");
    }
}

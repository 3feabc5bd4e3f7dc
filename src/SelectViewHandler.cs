/*
 * Routes the select screen's buttons. Mode selection, Slot, Ball and Vip replace the screen: they
 * remove both GameView and SelectView before showing their target. The close handlers of
 * ModesView, BallView and ShopView show that pair again. Setting and SignIn show their panel on
 * top without removing anything, and Rank only calls GameManager.shareImage.
 */
using UnityEngine;

public class SelectViewHandler : UIHandler
{
    public UISelectView View;

    public SelectViewHandler(UIBase component) : base(component)
    {
        View = (UISelectView)component;
        View.OnClickSelectMode = OnClickSelectMode;
        View.OnClickSlot = OnClickSlot;
        View.OnClickBall = OnClickBall;
        View.OnClickRank = OnClickRank;
        View.OnClickSetting = OnClickSetting;
        View.OnClickVip = OnClickVip;
        View.OnClickSignIn = OnClickSignIn;
    }

    void OnClickSelectMode()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // GameView and SelectView are always removed together, which matches the pair that the
        // close handlers restore.
        MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
        MonoSingleton<UIManager>.Instance.RemoveUI("SelectView");
        MonoSingleton<UIManager>.Instance.ShowUI("ModesView");
    }

    void OnClickSlot()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
        MonoSingleton<UIManager>.Instance.RemoveUI("SelectView");
        MonoSingleton<UIManager>.Instance.ShowUI("SlotView");
    }

    void OnClickBall()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
        MonoSingleton<UIManager>.Instance.RemoveUI("SelectView");
        MonoSingleton<UIManager>.Instance.ShowUI("BallView");
    }

    void OnClickRank()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.shareImage();
    }

    void OnClickSetting()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // SettingView opens over the select screen, and SettingViewHandler.CloseView later clears
        // AnotherPanel and the game view outline.
        MonoSingleton<UIManager>.Instance.ShowUI("SettingView");
    }

    void OnClickVip()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
        MonoSingleton<UIManager>.Instance.RemoveUI("SelectView");
        MonoSingleton<UIManager>.Instance.ShowUI("ShopView");

    }
    void OnClickSignIn()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.ShowUI("SignView");
        // AnotherPanel is raised after SignView is shown. DailyMissionViewHandler, GameViewHandler
        // and SettingViewHandler are places that lower it again.
        MonoSingleton<GameManager>.Instance.AnotherPanel = true;
    }
}

/*
 * Handles the single Yes button of the daily mission popup and chooses between two exits by
 * GameManager.WhichComplete. When the flag is set, the popup closes and the game view's outline is
 * cleared. Otherwise the player goes back to ModesView and MissionView, and the mission grid is
 * refreshed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyMissionViewHandler : UIHandler
{
    public UIDailyMissionView View;

    public DailyMissionViewHandler(UIBase component) : base(component)
    {
        View = (UIDailyMissionView)component;
        View.OnClickYes = Yes;
    }

    void Yes()
    {
        if (MonoSingleton<GameManager>.Instance.WhichComplete)
        {
            MonoSingleton<UIManager>.Instance.RemoveUI("DailyMissionView");
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelBallKuang();
            // The flag is reset so the next popup takes the return-to-missions path unless the
            // flag is set again.
            MonoSingleton<GameManager>.Instance.WhichComplete = false;
        }
        else
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            MonoSingleton<UIManager>.Instance.RemoveUI("DailyMissionView");
            MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
            MonoSingleton<UIManager>.Instance.ShowUI("ModesView");
            MonoSingleton<UIManager>.Instance.ShowUI("MissionView");
            MonoSingleton<UIManager>.Instance.GetUI<UIMissionView>().FreshGrid();
        }
        // Both paths clear AnotherPanel and request the ad.
        MonoSingleton<GameManager>.Instance.AnotherPanel = false;
        MonoSingleton<GameManager>.Instance.ShowinisAd2();
    }
}

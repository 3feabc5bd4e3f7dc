/*
 * Handles the mode selection screen. Normal, Time and Story each set GameManager.GameMode, remove
 * ModesView and show GameView, then call the game view's opening routine. Special does not set a
 * mode: it opens MissionView, and the mode becomes "Special" only when MissionViewHandler.Yes
 * confirms a mission. Normal, Time and Special send an AppsFlyer rich event, and all four log
 * through GameManager. Closing the screen returns to GameView and SelectView.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModesViewHandler : UIHandler
{
    public UIModesView View;

    public ModesViewHandler(UIBase component) : base(component)
    {
        View = (UIModesView)component;
        View.OnClickNormalMode = NormalMode;
        View.OnClickTimeMode = TimeMode;
        View.OnClickCloseView = CloseView;
        View.OnClickSpecialMode = SpecialMode;
        View.OnClickStoryMode = StoryMode;
    }

    void NormalMode()
    {
        // The rich event carries one parameter, named after the mode, with the value "1".
        Dictionary<string, string> NormalModel = new Dictionary<string, string>();
        NormalModel.Add("NormalModel", "1");
        AppsFlyer.trackRichEvent("NormalModel", NormalModel);
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.GameMode = "Normal";
        MonoSingleton<UIManager>.Instance.RemoveUI("ModesView");
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.start);
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ClickOpenShow();
        MonoSingleton<GameManager>.Instance.logNormalModelEvent("NormalModel");
    }

    void TimeMode()
    {
        Dictionary<string, string> TimeModel = new Dictionary<string, string>();
        TimeModel.Add("TimeModel", "1");
        AppsFlyer.trackRichEvent("TimeModel", TimeModel);
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.GameMode = "Time";
        MonoSingleton<UIManager>.Instance.RemoveUI("ModesView");
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.start);
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ClickOpenShow();
        MonoSingleton<GameManager>.Instance.logTimeModelEvent("TimeModel");
    }

    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // A mode left as "Special" by a mission is reset to "Story" before returning; "Normal" and
        // "Time" stay as they are.
        if (MonoSingleton<GameManager>.Instance.GameMode == "Special")
        {
            MonoSingleton<GameManager>.Instance.GameMode = "Story";
        }       
        MonoSingleton<UIManager>.Instance.RemoveUI("ModesView");
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        MonoSingleton<UIManager>.Instance.ShowUI("SelectView");
    }

    void SpecialMode()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // Passing false leaves ModesView in place under MissionView, and MissionViewHandler.Yes
        // later closes both views.
        View.ChangeUI("MissionView",false);
        Dictionary<string, string> MissionModel = new Dictionary<string, string>();
        MissionModel.Add("MissionModel", "1");
        AppsFlyer.trackRichEvent("MissionModel", MissionModel);
        MonoSingleton<GameManager>.Instance.logMissionModelEvent("MissionModel");
    }

    void StoryMode()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.GameMode = "Story";
        MonoSingleton<UIManager>.Instance.RemoveUI("ModesView");
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        // Story calls ClickOpenShow1 instead of ClickOpenShow and, unlike Normal and Time, plays
        // no start sound here.
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ClickOpenShow1();
        MonoSingleton<GameManager>.Instance.logStoryModelEvent("StoryModel");
    }
} 

/*
 * Connects the settings panel. Two sliders pass their values straight to the AudioManager for
 * music and effect volume, a toggle flips SaveData.IsVibrate, and close restores the game view
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingViewHandler : UIHandler
{
    public UISettingView View;

    public SettingViewHandler(UIBase component) : base(component)
    {
        View = (UISettingView)component;
        View.OnClickCloseView = CloseView;
        View.OnValueChangeSound = SoundChange;
        View.OnValueChangeVolume = VolumeChange;
        View.OnClickChangVibrate = ChangeVibrate;
    }

    /// <summary>
    /// Clearing AnotherPanel and the outlined state here undoes what UISettingView.Start set when the
    /// panel opened.
    /// </summary>
    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.AnotherPanel = false;
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelBallKuang();
        MonoSingleton<UIManager>.Instance.RemoveUI("SettingView");
    }

    void SoundChange(float a)
    {
        // The OnValueChangeSound slider sets the background music volume, not the effect volume.
        MonoSingleton<AudioManager>.Instance.ChangeBgmVolume(a);
    }

    void VolumeChange(float a)
    {
        MonoSingleton<AudioManager>.Instance.ChangeEffectVolume(a);
    }

    void ChangeVibrate()
    {
        // Inverts the saved flag, then calls ChangeShow so the view redraws after the new value is
        // in place.
        if (!SaveData.Instance.IsVibrate)
        {
            SaveData.Instance.IsVibrate = true;
        }
        else {SaveData.Instance.IsVibrate = false;}
        View.ChangeShow();
    }
}

/*
 * Runs the settings panel. It marks another panel as open, seeds both sliders from the saved
 * background-music and effect volumes, then wires the sliders and buttons to delegates set by the
 * view's owner. ChangeShow syncs the vibrate icon with the saved flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UISettingView : UIBase
{
    public Slider Slider_Sound;
    public Slider Slider_Volume;
    public Button btn_CloseView;
    public Button btn_Vibrate;

    public OrderCallback OnClickCloseView, OnClickChangVibrate;
    public OrderCallbackWithParam<float> OnValueChangeSound, OnValueChangeVolume;

    void Start()
    {
        MonoSingleton<GameManager>.Instance.AnotherPanel = true;
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetBallKuang();

        // The slider values are set before the listeners are added, so seeding them does not fire
        // the volume callbacks.
        Slider_Sound.value = SaveData.Instance.BgmVolume;
        Slider_Volume.value = SaveData.Instance.EffectVolume;

        btn_CloseView.onClick.AddListener(CloseView);
        btn_Vibrate.onClick.AddListener(Vibrate);

        Slider_Sound.onValueChanged.AddListener(SoundChange);
        Slider_Volume.onValueChanged.AddListener(VolumeChange);

        ChangeShow();
    }

    void SoundChange(float a)
    {
        OnValueChangeSound(a);
    }

    void VolumeChange(float a)
    {
        OnValueChangeVolume(a);
    }

    void CloseView()
    {
        OnClickCloseView();
    }

    void Vibrate()
    {
        OnClickChangVibrate();
    }

    /// <summary>
    /// The child named Image is shown only while vibration is off. ChangeShow is public so the
    /// owner can refresh it after toggling.
    /// </summary>
    public void ChangeShow()
    {
        if (SaveData.Instance.IsVibrate)
        {
            btn_Vibrate.transform.Find("Image").gameObject.SetActive(false);
        }
        else
        {
            btn_Vibrate.transform.Find("Image").gameObject.SetActive(true);
        }
    }
}

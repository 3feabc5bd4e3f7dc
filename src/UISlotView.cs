using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lucky draw screen: a free spin every 4 hours, a spin paid in stars and a spin for a video.
/// </summary>
public class UISlotView : UIBase
{
    public Button btn_FreeSpin, btn_StarSpin, btn_VideoSpin, btn_CloseView;
    public OrderCallback OnClickFreeSpin, OnClickStarSpin, OnClickVideoSpin, OnVideoCallBack, OnClickCloseView;
    public Text text_Diamond, text_Price, text_Prize;
    public int SpinPrice = 100;
    public bool CanFreeSpin;

    void Start()
    {
        // Same 4-hour rule as the menu's slot pulse.
        CanFreeSpin = (System.DateTime.Now - SaveData.Instance.LastSpinTime).TotalSeconds >= 3600 * 4;
        btn_FreeSpin.interactable = CanFreeSpin;
        text_Price.text = SpinPrice.ToString();
        ShowDiamondText();

        btn_FreeSpin.onClick.AddListener(FreeSpin);
        btn_StarSpin.onClick.AddListener(StarSpin);
        btn_VideoSpin.onClick.AddListener(VideoSpin);
        btn_CloseView.onClick.AddListener(CloseView);
    }

    void FreeSpin()
    {
        if (CanFreeSpin)
        OnClickFreeSpin();
    }

    void StarSpin()
    {
        OnClickStarSpin();
    }

    void VideoSpin()
    {
        OnClickVideoSpin();
    }

    void CloseView()
    {
        OnClickCloseView();
    }

    /// <summary>
    /// The ad reward for WhitchAd 1.
    /// </summary>
    public void GetPlayVideoCallBack()
    {
        OnVideoCallBack();
    }

    public void ShowDiamondText()
    {
        text_Diamond.text = SaveData.Instance.StarNum.ToString();
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mode select screen: one button per mode and a close button. Listeners are added once in Start,
/// so the screen keeps working when it is hidden with CloseUI and shown again.
/// </summary>
public class UIModesView : UIBase
{
    public Button btn_Normal;
    public Button btn_Time;
    public Button btn_Special;
    public Button btn_Story;
    public Button btn_CloseView;

    public OrderCallback OnClickNormalMode, OnClickTimeMode, OnClickSpecialMode, OnClickStoryMode, OnClickCloseView;

    void Start()
    {
        btn_Normal.onClick.AddListener(NormalMode);
        btn_Time.onClick.AddListener(TimeMode);
        btn_Special.onClick.AddListener(SpecialMode);
        btn_Story.onClick.AddListener(StoryMode);
        btn_CloseView.onClick.AddListener(CloseView);
    }

    void NormalMode()
    {
        OnClickNormalMode();
    }

    void TimeMode()
    {
        OnClickTimeMode();
    }

    void SpecialMode()
    {
        OnClickSpecialMode();
    }

    void StoryMode()
    {
        OnClickStoryMode();
    }

    void CloseView()
    {
        OnClickCloseView();
    }
}

using UnityEngine.UI;

/// <summary>
/// Pause screen over the game; its one button resumes.
/// </summary>
public class UIStopView : UIBase
{
    public Button btn_Continue;

    public OrderCallback OnClickContinue;

    void Start()
    {
        btn_Continue.onClick.AddListener(Continue);
    }

    void Continue()
    {
        OnClickContinue();
    }
}

/*
 * Forwards two button clicks and slider values to callbacks. The lambdas read the fields at each
 * event, so a handler may set them after Start.
 */
using UnityEngine.UI;

public class UIMainView : UIBase
{
    public Button btn_Change;
    public Button btn_Get;
    public Slider slider;

    public OrderCallback OnClickChange, OnClickGet;
    public OrderCallbackWithParam<float> OnSlider;

    void Start()
    {
        btn_Change.onClick.AddListener(() => OnClickChange());
        btn_Get.onClick.AddListener(() => OnClickGet());
        slider.onValueChanged.AddListener(a => OnSlider(a));
    }
}

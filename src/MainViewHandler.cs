/*
 * Connects the main view's change button, get button and slider. Change opens TestView over this
 * view, get calls TestViewHandler.Print, and the slider value is only logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainViewHandler : UIHandler
{
    public UIMainView View;

    public MainViewHandler(UIBase component) : base(component)
    {
        View = (UIMainView)component;

        View.OnClickChange = OnClickChange;
        View.OnClickGet = OnClickGet;

        View.OnSlider = OnSlide;
        
    }

    void OnClickChange()
    {
        // closeSelf false: this view stays open under TestView.
        View.ChangeUI("TestView", false);
    }

    void OnClickGet()
    {
        MonoSingleton<UIManager>.Instance.GetHandler<TestViewHandler>().Print();
    }

    void OnSlide(float value)
    {
        Debug.Log(value);
    }
}

public class StopViewHandler : UIHandler
{
    public UIStopView View;

    public StopViewHandler(UIBase component) : base(component)
    {
        View = (UIStopView)component;
        View.OnClickContinue = Continue;
    }

    /// <summary>
    /// Undoes GameViewHandler.Pause: time and sound back, the hoop and ball back in Normal and
    /// Story. The button sound comes after Continue, as Pause muted the effects.
    /// </summary>
    void Continue()
    {
        MonoSingleton<GameManager>.Instance.Continue();
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelBallKuang();
        }
        MonoSingleton<UIManager>.Instance.RemoveUI("StopView");
    }
}

/*
 * Wires the UIBallView callbacks to handlers that drive two independent tab rows and a purchase
 * confirmation page. The first row (Ball, Kuang, Spray) is tracked in View.firstName and the
 * second row (All, Draw, Awourd, VIP) in View.secondName. Each click swaps that row's sprites so
 * only the clicked button shows its HaveClick sprite, stores the name, then calls View.OpenPanel.
 * A purchase deducts StarNum from the shared SaveData only when the balance covers the price shown
 * in View.text_Money; otherwise it routes to ShopView.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BallViewHandler : UIHandler
{
    /// <summary>
    /// The view this handler controls, set once in the constructor and used by every handler
    /// method.
    /// </summary>
    public UIBallView View;

    public BallViewHandler(UIBase component) : base(component)
    {
        // The cast throws InvalidCastException if this handler is paired with a component that is
        // not a UIBallView.
        View = (UIBallView)component;
        // Each assignment replaces whatever delegate the view held, so a second handler built on
        // the same view would take over all of these callbacks.
        View.OnClickCloseView = CloseView;
        View.OnClickBall = ClickBall;
        View.OnClickKuang = ClickKuang;
        View.OnClickSpray = ClickSpray;
        View.OnClickAll = ClickAll;
        View.OnClickDraw = ClickDraw;
        View.OnClickAwourd = ClickAwourd;
        View.OnClickVIP = ClickVIP;
        View.OnClickCloseBuyPage = ClickCloseBuyPage;
        View.OnClickYesButton = ClickYesButton;
    }

    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // Removes BallView and shows the GameView and SelectView pair again, which
        // SelectViewHandler.OnClickBall removed when it opened this view.
        MonoSingleton<UIManager>.Instance.RemoveUI("BallView");
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        MonoSingleton<UIManager>.Instance.ShowUI("SelectView");
    }
    void ClickBall()
    {
        // Clicking the tab that is already selected does nothing: no sound, no sprite change and
        // no OpenPanel call.
        if (View.firstName != "Ball")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_Ball.GetComponent<Image>().sprite = View.BallHaveClick;
            View.btn_Kuang.GetComponent<Image>().sprite = View.KuangNotClick;
            View.btn_Spray.GetComponent<Image>().sprite = View.SprayNotClick;
            // The name stored here is the guard checked on the next click in this row.
            View.firstName = "Ball";
            View.OpenPanel();
        }
    }
    void ClickKuang()
    {
        if (View.firstName != "Kuang")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_Ball.GetComponent<Image>().sprite = View.BallNotClick;
            View.btn_Kuang.GetComponent<Image>().sprite = View.KuangHaveClick;
            View.btn_Spray.GetComponent<Image>().sprite = View.SprayNotClick;
            View.firstName = "Kuang";
            View.OpenPanel();
        }
    }
    void ClickSpray()
    {
        if (View.firstName != "Spray")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_Ball.GetComponent<Image>().sprite = View.BallNotClick;
            View.btn_Kuang.GetComponent<Image>().sprite = View.KuangNotClick;
            View.btn_Spray.GetComponent<Image>().sprite = View.SprayHaveClick;
            View.firstName = "Spray";
            View.OpenPanel();
        }
    }
    void ClickAll()
    {
        // This is the same guard as in the first row but on secondName, so the two rows switch
        // independently of each other.
        if (View.secondName != "All")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_All.GetComponent<Image>().sprite = View.AllHaveClick;
            View.btn_Draw.GetComponent<Image>().sprite = View.DrawNotClick;
            View.btn_Awourd.GetComponent<Image>().sprite = View.AwourdNotClick;
            View.btn_VIP.GetComponent<Image>().sprite = View.VIPNotClick;
            View.secondName = "All";
            View.OpenPanel();
        }
    }
    void ClickDraw()
    {
        if (View.secondName != "Draw")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_All.GetComponent<Image>().sprite = View.AllNotClick;
            View.btn_Draw.GetComponent<Image>().sprite = View.DrawHaveClick;
            View.btn_Awourd.GetComponent<Image>().sprite = View.AwourdNotClick;
            View.btn_VIP.GetComponent<Image>().sprite = View.VIPNotClick;
            View.secondName = "Draw";
            View.OpenPanel();
        }
    }
    void ClickAwourd()
    {
        if (View.secondName != "Awourd")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_All.GetComponent<Image>().sprite = View.AllNotClick;
            View.btn_Draw.GetComponent<Image>().sprite = View.DrawNotClick;
            View.btn_Awourd.GetComponent<Image>().sprite = View.AwourdHaveClick;
            View.btn_VIP.GetComponent<Image>().sprite = View.VIPNotClick;
            View.secondName = "Awourd";
            View.OpenPanel();
        }
    }
    void ClickVIP()
    {
        if (View.secondName != "VIP")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            View.btn_All.GetComponent<Image>().sprite = View.AllNotClick;
            View.btn_Draw.GetComponent<Image>().sprite = View.DrawNotClick;
            View.btn_Awourd.GetComponent<Image>().sprite = View.AwourdNotClick;
            View.btn_VIP.GetComponent<Image>().sprite = View.VIPHaveClick;
            View.secondName = "VIP";
            View.OpenPanel();
        }
    }
    void ClickCloseBuyPage()
    {
        // Only hides the confirmation page; nothing is bought or refunded.
        View.BuyPage.SetActive(false);
    }
    void ClickYesButton()
    {
        // The price is parsed again from the displayed label on each click, and int.Parse throws
        // FormatException if the label is not an integer. For example, StarNum 500 with the label
        // "300" passes and leaves 200, while StarNum 250 takes the else branch.
        if (SaveData.Instance.StarNum >= int.Parse(View.text_Money.text))
        {
            SaveData.Instance.StarNum -= int.Parse(View.text_Money.text);
            ShowConfetti();
            // Hiding the Yes button and showing YesImage removes the button from the page after a
            // purchase succeeds.
            View.btn_YesButton.gameObject.SetActive(false);
            View.YesImage.SetActive(true);
            View.StartIenumClose();
            View.FreshHaveBuy();
        }
        else
        {
            // With too few stars, ShopView is opened through the view's ChangeUI with true as its
            // second argument.
            View.ChangeUI("ShopView", true);
        }
    }
    void ShowConfetti()
    {
        // A new copy of the template Confetti system is spawned for each purchase, so repeated
        // purchases can overlap. The template stays the source of position and scale.
        var confetti = GameObject.Instantiate(View.Confetti, View.Confetti.transform.localPosition, Quaternion.identity);
        // The parent is set after Instantiate, so the local position and scale are copied again to
        // match the template inside the same parent.
        confetti.transform.SetParent(View.Confetti.transform.parent);
        confetti.transform.localPosition = View.Confetti.transform.localPosition;
        confetti.transform.localScale = View.Confetti.transform.localScale;
        confetti.gameObject.SetActive(true);
        confetti.Play();
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.pop);
    }
}

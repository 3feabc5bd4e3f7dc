using UnityEngine;

public class SignViewHandler : UIHandler
{
    public UISignView View;

    public SignViewHandler(UIBase component) : base(component)
    {
        View = (UISignView)component;
        View.OnClickSignIn = SignIn;
        View.OnClickDoubleSignIn = DoubleSignIn;
        View.OnClickCloseView = CloseView;
        View.OnClickConfirm = Confirm;
        View.AutoDoubleCallBack = DoubleCallBack;
    }

    void SignIn()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        GetAward(1);
        View.GetTips.SetActive(true);
        MonoSingleton<GameManager>.Instance.logDaySignEvent(SaveData.Instance.SignInTime);
    }

    /// <summary>
    /// The claim is closed at once so a tap during the wheel cannot claim twice; the view opens it
    /// again on its next opening if the day was not recorded.
    /// </summary>
    void DoubleSignIn()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        View.CanSignIn = false;
        if (!SaveData.Instance.NoAds)
        {
            // GetBei comes back through the ad reward for WhitchAd 3.
            MonoSingleton<GameManager>.Instance.WhitchAd = 3;
            GoogleMobileAdsScript.Instance.ShowAds();
        }
        else
        {
            View.GetBei();
        }
    }

    /// <summary>
    /// The wheel has set TotalBei before it ends here.
    /// </summary>
    void DoubleCallBack()
    {
        GetAward(MonoSingleton<GameManager>.Instance.TotalBei);
        View.DoubleGetTips.SetActive(true);
        MonoSingleton<GameManager>.Instance.logVideoSignEvent(SaveData.Instance.SignInTime);
    }

    /// <summary>
    /// Grants today's entry (stars times bei; an item once) and records the day: the mark on its
    /// cell, the claim time, and both counters.
    /// </summary>
    void GetAward(int bei)
    {
        SignIn si = MonoSingleton<GameManager>.Instance.ReadSignInList[SaveData.Instance.SignInTime];
        if (si.Type == "Star")
        {
            SaveData.Instance.StarNum += si.Num * bei;
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ChangeDiamondScale();
        }
        else
        {
            GetItem(si.Type, si.Award);
        }
        View.GridPool[SaveData.Instance.SignInTime % 7].transform.Find("Right").gameObject.SetActive(true);
        SaveData.Instance.LastSignInTime = System.DateTime.Now;
        SaveData.Instance.SignInTime++;
        SaveData.Instance.WhitchDay++;
        View.CanSignIn = false;
        View.btn_SignIn.interactable = false;
        View.btn_DoubleSignIn.interactable = false;
    }

    /// <summary>
    /// Adds a ball, hoop or spray to its owned list unless already owned; a new ball is also marked
    /// New (Status 2) in HaveGetBalBall, as the daily mission does.
    /// </summary>
    public static void GetItem(string type, string name)
    {
        switch (type)
        {
            case "Ball":
                if (!SaveData.Instance.HaveGetBall.Contains(name))
                {
                    Ball ball = MonoSingleton<GameManager>.Instance.ReadBallList.Find(e => e.BallName == name);
                    ball.Status = 2;
                    SaveData.Instance.HaveGetBall.Add(name);
                    SaveData.Instance.HaveGetBalBall.Add(ball);
                }
                break;
            case "Kuang":
                if (!SaveData.Instance.HaveGetKuang.Contains(name)) SaveData.Instance.HaveGetKuang.Add(name);
                break;
            case "Spray":
                if (!SaveData.Instance.HaveGetSpray.Contains(name)) SaveData.Instance.HaveGetSpray.Add(name);
                break;
        }
    }

    void Confirm()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        View.GetTips.SetActive(false);
        View.DoubleGetTips.SetActive(false);
    }

    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.AnotherPanel = false;
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelBallKuang();
        MonoSingleton<UIManager>.Instance.RemoveUI("SignView");
    }
}

/*
 * Runs the main select screen: on start, seven buttons slide in from off-screen, three from the
 * left and four from the right, in three staggered waves. Click listeners are wired only when the
 * last tween finishes, and each one forwards to a delegate set by the owner of this view. After
 * that the screen may open the daily sign-in view and pulse the slot or ball button.
 * StartButtonMove slides everything back out and removes the view. If ads are not disabled, an
 * interstitial is shown every 20 seconds of frame time while the coroutine runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UISelectView : UIBase
{
    public Button btn_ModeButton;
    public Button btn_SlotButton;
    public Button btn_BallButton;
    public Button btn_RankButton;
    public Button btn_SettingButton;
    public Button btn_VipButton;
    public Button btn_SignInButton;
    public OrderCallback OnClickSelectMode;
    public OrderCallback OnClickSlot;
    public OrderCallback OnClickBall;
    public OrderCallback OnClickRank;
    public OrderCallback OnClickSetting;
    public OrderCallback OnClickVip;
    public OrderCallback OnClickSignIn;

    /// <summary>
    /// S fields hold each button's layout position and E fields its off-screen position; both are
    /// filled in Start before Initial moves anything.
    /// </summary>
    Vector3 v_ModeButtonS, v_ModeButtonE;
    Vector3 v_SlotButtonS, v_SlotButtonE;
    Vector3 v_BallButtonS, v_BallButtonE;
    Vector3 v_RankButtonS, v_RankButtonE;
    Vector3 v_SettingButtonS, v_SettingButtonE;
    Vector3 v_VipButtonS, v_VipButtonE;
    Vector3 v_SignInButtonS, v_SignInButtonE;

    public GameObject Adbg;
    public Sprite RankSprite;
    private Color shadowColor = new Color(0.3137255f, 0.3137255f, 0.3137255f, 255f / 255f);

    private int MaxLevelGrade;

    /// <summary>
    /// True while the slot button's pulse runs; BallEffect reads it to start its own pulse a second
    /// later.
    /// </summary>
    bool SlotJump;

    int LevelLength;
    void Start()
    {
        SlotJump = false;

        // The layout positions must be captured before Initial moves the buttons, because every
        // end position below is derived from them.
        v_ModeButtonS = btn_ModeButton.transform.localPosition;
        v_SlotButtonS = btn_SlotButton.transform.localPosition;
        v_BallButtonS = btn_BallButton.transform.localPosition;
        v_RankButtonS = btn_RankButton.transform.localPosition;
        v_SettingButtonS = btn_SettingButton.transform.localPosition;
        v_VipButtonS = btn_VipButton.transform.localPosition;
        v_SignInButtonS = btn_SignInButton.transform.localPosition;

        // Left-side buttons end 700 units further left, so a button at x = 100 parks at x = -600;
        // the two-argument Vector3 sets z to 0.
        v_ModeButtonE = new Vector3(-700f + btn_ModeButton.transform.localPosition.x, btn_ModeButton.transform.localPosition.y);
        v_SlotButtonE = new Vector3(-700f + btn_SlotButton.transform.localPosition.x, btn_SlotButton.transform.localPosition.y);
        v_BallButtonE = new Vector3(-700f + btn_BallButton.transform.localPosition.x, btn_BallButton.transform.localPosition.y);
        // Right-side buttons end 550 units further right.
        v_RankButtonE = new Vector3(550f + btn_RankButton.transform.localPosition.x, btn_RankButton.transform.localPosition.y);
        v_SettingButtonE = new Vector3(550f + btn_SettingButton.transform.localPosition.x, btn_SettingButton.transform.localPosition.y);
        v_VipButtonE = new Vector3(550f + btn_VipButton.transform.localPosition.x, btn_VipButton.transform.localPosition.y);
        v_SignInButtonE = new Vector3(550f + btn_SignInButton.transform.localPosition.x, btn_SignInButton.transform.localPosition.y);

        if (!SaveData.Instance.NoAds)
        {
            StartCoroutine(WaitToOpenAd());
        }

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().Initial();

        Initial();
    }

    void SelectMode()
    {
        OnClickSelectMode();
    }

    void Slot()
    {
        OnClickSlot();
    }

    void Ball()
    {
        OnClickBall();
    }

    void Rank()
    {
        OnClickRank();
    }

    void Setting()
    {
        OnClickSetting();
    }

    void Vip()
    {
        OnClickVip();
    }

    void SignIn()
    {
        OnClickSignIn();
    }

    #region 初始化界面，处理Slider显示和按钮动画
    /// <summary>
    /// Snaps every button to its off-screen position, so the entry tweens always start from the
    /// same place.
    /// </summary>
    void Initial()
    {
        btn_ModeButton.transform.localPosition = v_ModeButtonE;
        btn_SlotButton.transform.localPosition = v_SlotButtonE;
        btn_BallButton.transform.localPosition = v_BallButtonE;
        btn_RankButton.transform.localPosition = v_RankButtonE;
        btn_SettingButton.transform.localPosition = v_SettingButtonE;
        btn_VipButton.transform.localPosition = v_VipButtonE;
        btn_SignInButton.transform.localPosition = v_SignInButtonE;

        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().btn_Stop.gameObject.SetActive(false);

        StartCoroutine(ButtonMoveToS());

        ShowLevelSlider();
    }

    /// <summary>
    /// The 0.1 s waits stagger three waves of 0.8 s tweens, and the last wave's completion comes
    /// last.
    /// </summary>
    IEnumerator ButtonMoveToS()
    {

        btn_ModeButton.transform.DOLocalMove(v_ModeButtonS, 0.8f).SetEase(Ease.OutBack);
        btn_RankButton.transform.DOLocalMove(v_RankButtonS, 0.8f).SetEase(Ease.OutBack);
        btn_SignInButton.transform.DOLocalMove(v_SignInButtonS, 0.8f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.1f);

        btn_SlotButton.transform.DOLocalMove(v_SlotButtonS, 0.8f).SetEase(Ease.OutBack);
        btn_SettingButton.transform.DOLocalMove(v_SettingButtonS, 0.8f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.1f);

        btn_BallButton.transform.DOLocalMove(v_BallButtonS, 0.8f).SetEase(Ease.OutBack);
        // Listeners are added only here, so clicks made during the slide-in do nothing.
        btn_VipButton.transform.DOLocalMove(v_VipButtonS, 0.8f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            btn_ModeButton.onClick.AddListener(SelectMode);
            btn_SlotButton.onClick.AddListener(Slot);
            btn_BallButton.onClick.AddListener(Ball);
            btn_RankButton.onClick.AddListener(Rank);
            btn_SettingButton.onClick.AddListener(Setting);
            btn_VipButton.onClick.AddListener(Vip);
            btn_SignInButton.onClick.AddListener(SignIn);

            // The year test covers a year rollover: sign-in on day 365 and now day 1 fails the day
            // test but passes the year test.
            if (SaveData.Instance.LastSignInTime.DayOfYear < DateTime.Now.DayOfYear || SaveData.Instance.LastSignInTime.Year < DateTime.Now.Year)
            {
                // AutoSignOpen keeps the sign-in view from opening again on this screen while the
                // flag stays true.
                if (!MonoSingleton<GameManager>.Instance.AutoSignOpen)
                {
                    MonoSingleton<UIManager>.Instance.ShowUI("SignView");
                    MonoSingleton<GameManager>.Instance.AnotherPanel = true;
                    MonoSingleton<GameManager>.Instance.AutoSignOpen = true;
                }
            }

            ComputeShake();
        });
    }

    void ComputeShake()
    {
        // Both times are turned into tick spans, and their difference in seconds is compared with
        // 3600 × 4 = 14400, which is four hours since the last spin.
        TimeSpan LastSTime = new TimeSpan(SaveData.Instance.LastSpinTime.Ticks);
        TimeSpan Now = new TimeSpan(DateTime.Now.Ticks);
        double timeValue = Now.Subtract(LastSTime).TotalSeconds;

        // SlotJump is set right after starting the coroutine; the coroutine's first pass stops at
        // its wait before it can clear the flag.
        if (timeValue >= 3600 * 4)
        {
            StartCoroutine(SlotSpinEffect());
            SlotJump = true;
        }

        // The ball pulse starts when any saved ball entry has Status 2.
        if (SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2).Count != 0)
        {
            StartCoroutine(BallEffect());
        }
    }

    IEnumerator SlotSpinEffect()
    {
        // A loop count of -1 makes the yoyo scale repeat without end, so it must be killed after 6
        // s and then eased back to normal size.
        Tweener t = btn_SlotButton.transform.DOScale(new Vector3(1.1f, 1.1f), 1f).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(6);
        t.Kill();
        btn_SlotButton.transform.DOScale(Vector3.one, 0.5f);
        SlotJump = false;
    }

    IEnumerator BallEffect()
    {
        // If the slot pulse is running, waiting 1 s here keeps the two pulses out of step.
        if (SlotJump)
        {
            yield return new WaitForSeconds(1);
        }
        Tweener t = btn_BallButton.transform.DOScale(new Vector3(1.1f, 1.1f), 1f).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(6);
        t.Kill();
        btn_BallButton.transform.DOScale(Vector3.one, 0.5f);
    }

    public void StartButtonMove()
    {
        StartCoroutine(ButtonMoveToE());
    }

    IEnumerator ButtonMoveToE()
    {
        Adbg.SetActive(false);

        // Kills in-flight tweens on each button, including any endless pulse loop, so they don't
        // fight the exit tween.
        btn_ModeButton.transform.DOKill();
        btn_RankButton.transform.DOKill();
        btn_SlotButton.transform.DOKill();
        btn_SettingButton.transform.DOKill();
        btn_BallButton.transform.DOKill();
        btn_VipButton.transform.DOKill();
        btn_SignInButton.transform.DOKill();

        btn_BallButton.transform.DOLocalMove(v_BallButtonE, 0.5f).SetEase(Ease.InBack);
        btn_VipButton.transform.DOLocalMove(v_VipButtonE, 0.5f).SetEase(Ease.InBack);
        btn_SignInButton.transform.DOLocalMove(v_SignInButtonE, 0.5f).SetEase(Ease.InBack);

        btn_SlotButton.transform.DOLocalMove(v_SlotButtonE, 0.5f).SetEase(Ease.InBack);
        btn_SettingButton.transform.DOLocalMove(v_SettingButtonE, 0.5f).SetEase(Ease.InBack);
        btn_ModeButton.transform.DOLocalMove(v_ModeButtonE, 0.5f).SetEase(Ease.InBack);

        // All exit tweens start in the same frame with equal 0.5 s durations, so the rank tween
        // finishing marks the end of the slide-out.
        btn_RankButton.transform.DOLocalMove(v_RankButtonE, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
        {
            MonoSingleton<UIManager>.Instance.RemoveUI("SelectView");
        });

        yield return new WaitForSeconds(0);
    }

    void ShowLevelSlider()
    {
        // Level is 1-based: level 1 reads index 0 of the level list.
        MaxLevelGrade = MonoSingleton<GameManager>.Instance.ReadLevelList[SaveData.Instance.Level - 1].MaxExp;
    }

    void ShowMissionSlider()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().MissionSliderObj.SetActive(true);
    }
    #endregion

    IEnumerator WaitToOpenAd()
    {
        float AdTime = 0;
        while (true)
        {
            // Adds scaled frame time, and the count resets to 0 after each ad, so ads come about
            // every 20 s.
            AdTime += Time.deltaTime;
            if (AdTime >= 20f)
            {
                Debug.LogError("该播放插屏了");

                GoogleMobileInterstitialAdScript.Instance.ShowInterstitialAd();

                AdTime = 0;
            }
            yield return null;
        }
    } 
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-over screen. It shows the round's score and the best, which the game view saved just
/// before opening it, and first offers to go on after a video (ContinueArea) before retry and back
/// (NormalArea).
/// </summary>
public class UIBalanceView : UIBase
{
    public Button btn_ShowVideo, btn_VipOneMore, btn_Retry, btn_Back, btn_RemoveAd, btn_NoThanks;
    public OrderCallback OnClickShowVideo, OnClickVipOneMore, OnClickRetry, OnClickBack, OnClickRemoveAd, OnClickNoThanks;
    public GameObject ContinueArea, NormalArea;
    public Text text_Score, text_BestScore;

    void Start()
    {
        string mode = MonoSingleton<GameManager>.Instance.GameMode;
        if (mode == "Time")
        {
            text_Score.text = SaveData.Instance.LastTimeScore.ToString();
            text_BestScore.text = SaveData.Instance.TimeScore.ToString();
            MonoSingleton<GameManager>.Instance.logTimeGameOver(1);
        }
        else
        {
            text_Score.text = SaveData.Instance.LastNormalScore.ToString();
            text_BestScore.text = SaveData.Instance.NormalScore.ToString();
            if (mode == "Story") MonoSingleton<GameManager>.Instance.logStoryGameOver(1);
            else MonoSingleton<GameManager>.Instance.logNormalGameOver(1);
        }

        // Time mode has no ball to give back, and a round is revived once (Initial resets
        // ReviveTime, OneMore counts it).
        bool canRevive = mode != "Time" && MonoSingleton<GameManager>.Instance.ReviveTime == 0;
        ContinueArea.SetActive(canRevive);
        NormalArea.SetActive(!canRevive);
        // The free one-more is for players who bought no-ads; others watch the video.
        btn_VipOneMore.gameObject.SetActive(SaveData.Instance.NoAds);

        btn_ShowVideo.onClick.AddListener(ShowVideo);
        btn_VipOneMore.onClick.AddListener(VipOneMore);
        btn_Retry.onClick.AddListener(Retry);
        btn_Back.onClick.AddListener(Back);
        btn_RemoveAd.onClick.AddListener(RemoveAd);
        btn_NoThanks.onClick.AddListener(NoThanks);
    }

    void ShowVideo()
    {
        OnClickShowVideo();
    }

    /// <summary>
    /// Game over hid the ball (SetBallKuang1); it is shown again before the round goes on.
    /// </summary>
    void VipOneMore()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetBallStatus(true);
        OnClickVipOneMore();
    }

    void Retry()
    {
        OnClickRetry();
    }

    void Back()
    {
        OnClickBack();
    }

    void RemoveAd()
    {
        OnClickRemoveAd();
    }

    void NoThanks()
    {
        OnClickNoThanks();
    }

    /// <summary>
    /// The video's reward (WhitchAd 2, or straight from ShowVideo with no-ads): the same round
    /// goes on with its score.
    /// </summary>
    public void CallBackVideo()
    {
        MonoSingleton<GameManager>.Instance.logReviveEvent(1);
        VipOneMore();
    }
}

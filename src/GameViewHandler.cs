/*
 * Routes the in-game buttons: pause, the complete and fail prompts, and retry. Behaviour branches
 * on the string GameManager.GameMode. Completing a level in "Story" advances story progress and
 * stays in the game view. In other modes the mission is recorded as complete and the player
 * returns to ModesView and MissionView.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameViewHandler : UIHandler
{
    public UIGameView View;

    public GameViewHandler(UIBase component) : base(component)
    {
        View = (UIGameView)component;
        View.OnClickStop = Pause;
        View.OnClickComplete = Complete;
        View.OnClickFail = Fail;
        View.OnClickRetry = Retry;
    }

    //暂停比赛
    void Pause()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<UIManager>.Instance.ShowUI("StopView");
        // Only "Normal" and "Story" get the ball and Kuang outline; other modes such as "Time" and
        // "Special" pause without it.
        if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
        {
            View.SetBallKuang();
        }
        MonoSingleton<GameManager>.Instance.Pause();
    }

    void Complete()
    {
        if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
        {
            // Story progress advances by two entries per completed level; for example, StoryNum 4
            // becomes 6.
            SaveData.Instance.StoryNum += 2;
            View.CompleteTips.SetActive(false);
            // The score and the three Story counters are zeroed so the next story level starts
            // from a fresh tally. The shadow label is copied from the main score label so the two
            // stay in step.
            MonoSingleton<GameManager>.Instance.Score = 0;
            View.text_Score.text = MonoSingleton<GameManager>.Instance.Score.ToString();
            View.text_ScoreShadow.text = View.text_Score.text;

            MonoSingleton<GameManager>.Instance.StoryBaskets = 0;
            MonoSingleton<GameManager>.Instance.StoryDunk = 0;
            MonoSingleton<GameManager>.Instance.StoryScore = 0;
            View.CancelBallKuang();
            // The story view is shown only while StoryNum is still below ReadStoryList.Count; with
            // 10 entries, a StoryNum of 10 or more skips it.
            if (SaveData.Instance.StoryNum < MonoSingleton<GameManager>.Instance.ReadStoryList.Count)
            {
                MonoSingleton<UIManager>.Instance.ShowUI("StoryView");
                MonoSingleton<UIManager>.Instance.GetUI<UIStoryView>().ShowContent();
            }
            MonoSingleton<GameManager>.Instance.ShowInisAd();
        }
        else
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
            // LevelSelect is 1-based, as set by MissionViewHandler.SelectMission from the grid
            // cell name, so level 1 writes index 0.
            SaveData.Instance.MissionStatus[MonoSingleton<GameManager>.Instance.LevelSelect - 1] = "Complete";
            MonoSingleton<GameManager>.Instance.AnotherPanel = false;
            MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
            MonoSingleton<UIManager>.Instance.ShowUI("ModesView");
            MonoSingleton<UIManager>.Instance.ShowUI("MissionView");
            MonoSingleton<UIManager>.Instance.GetUI<UIMissionView>().FreshGrid();
            MonoSingleton<GameManager>.Instance.ShowinisAd2();
        }
    }

    void Fail()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        MonoSingleton<GameManager>.Instance.AnotherPanel = false;
        MonoSingleton<UIManager>.Instance.RemoveUI("GameView");
        MonoSingleton<UIManager>.Instance.ShowUI("ModesView");
        MonoSingleton<UIManager>.Instance.ShowUI("MissionView");
    }

    void Retry()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        View.FailTips.SetActive(false);
        // Retry reinitialises the view with 0 and puts the ball back without leaving the game
        // view.
        View.InitialGameView(0);
        View.RecoverBallPos();
    }

}

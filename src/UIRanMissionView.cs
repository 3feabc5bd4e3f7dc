using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Random mission in a Normal game: starts a random row of the RanMission table, shows its task and
/// progress, pays its Award stars when ranScore reaches Tj and fails when more than Xz balls are used.
/// Either way it ends the mission at once and removes itself a second later.
/// </summary>
public class UIRanMissionView : UIBase
{
    public Text text_Content;
    public Text text_Score;
    public Text text_BallNum;

    /// <summary>
    /// True once the mission has ended, so the game over leaves the closing view alone.
    /// </summary>
    public bool CanExit;

    RanMission mission;

    void Start()
    {
        mission = GameManager.Instance.ReadRanMissionList[Random.Range(0, GameManager.Instance.ReadRanMissionList.Count)];
        // Started here, not on opening: CreateNewBall opens the view before the landing ball is
        // counted, so that ball is not one of the mission's.
        GameManager.Instance.whitchRanType = mission.Lx;
        GameManager.Instance.ranScore = 0;
        GameManager.Instance.ranBallNum = 1;
        GameManager.Instance.OpenRanMission = true;
        CanExit = false;
        text_Content.text = mission.Content;
        ShowScore();
    }

    /// <summary>
    /// ranBallNum is the ball in play, so ranBallNum - 1 balls are used. Success is checked first.
    /// </summary>
    public void ShowScore()
    {
        text_Score.text = GameManager.Instance.ranScore + "/" + mission.Tj;
        text_BallNum.text = (GameManager.Instance.ranBallNum - 1) + "/" + mission.Xz;
        if (GameManager.Instance.ranScore >= mission.Tj)
        {
            SaveData.Instance.StarNum += mission.Award;
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ChangeDiamondScale();
            End();
        }
        else if (GameManager.Instance.ranBallNum > mission.Xz)
        {
            End();
        }
    }

    void End()
    {
        GameManager.Instance.OpenRanMission = false;
        CanExit = true;
        StartCoroutine(WaitToRemove());
    }

    IEnumerator WaitToRemove()
    {
        yield return new WaitForSeconds(1f);
        MonoSingleton<UIManager>.Instance.RemoveUI("RanMissionView");
    }
}

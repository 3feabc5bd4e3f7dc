/*
 * Shows a reward popup after a mission is completed and writes the reward into SaveData. Start
 * chooses the daily-mission path or the level-mission path from GameManager.WhichComplete. Each
 * path reads an award from its mission list, then either adds diamonds to StarNum and reveals
 * SmallBg, or unlocks a ball and reveals SmallBg2, and plays confetti. Rewards are granted inside
 * Start, so each instance grants once. The Yes button forwards to OnClickYes, which the opener
 * must assign.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyMissionView : UIBase
{
    public Button btn_Yes;
    public GameObject SmallBg, SmallBg2;

    public Text text_DiamondText;
    public Image image_Ball;
    public ParticleSystem Confetti;

    public OrderCallback OnClickYes;

    int num;
    // Start is called before the first frame update
    void Start()
    {
        // Flags GameManager that another panel is open, then moves this view to the end of its
        // siblings so it draws above them.
        GameManager.Instance.AnotherPanel = true;
        transform.SetAsLastSibling();
        num = 0;
        if (GameManager.Instance.WhichComplete == true)
        {
            ShowContent();
        }
        else
        {
            ShowNormalComplete();
        }
        // The listener is added after the reward is granted, and a click only forwards to
        // OnClickYes.
        btn_Yes.onClick.AddListener(() => { Yes(); });
    }

    void ShowContent()
    {
        // num holds the previous daily slot and wraps MissionNum 0 back to 7; the reward is read from
        // it, because ComputeMissionScore has already advanced MissionNum to the next mission.
        if (SaveData.Instance.MissionNum == 0)
        {
            num = 7;
        }
        else
        {
            num = SaveData.Instance.MissionNum - 1;
        }
        // Daily awards are matched against lowercase "diamond", while level missions use
        // "Diamond".
        if (GameManager.Instance.ReadDailyMissionList[num].AwardType == "diamond")
        {
            text_DiamondText.text = GameManager.Instance.ReadDailyMissionList[num].Award;
            SaveData.Instance.StarNum += int.Parse(GameManager.Instance.ReadDailyMissionList[num].Award);
            SmallBg.SetActive(true);
            ShowConfetti();
            UIManager.Instance.GetUI<UIGameView>().ChangeDiamondScale();
        }
        else
        {
            // A null Find result means the ball named by Award is not yet owned. If it is already
            // owned, the player gets Award2 diamonds instead.
            if (SaveData.Instance.HaveGetBall.Find(e => e.ToString() == GameManager.Instance.ReadDailyMissionList[num].Award) == null)
            {
                Ball ball = new Ball();
                // The Ball created on the previous line is replaced by the matching entry from
                // ReadBallList. That entry is marked Status 2 and stored in both save lists.
                ball = GameManager.Instance.ReadBallList.Find(e => e.BallName == GameManager.Instance.ReadDailyMissionList[num].Award);
                ball.Status = 2;
                SaveData.Instance.HaveGetBall.Add(ball.BallName);
                SaveData.Instance.HaveGetBalBall.Add(ball);
                if (GameManager.Instance.ReadDailyMissionList[num].AwardType == "activeskin")
                {
                    // For "activeskin", a child of SmallBg2 named after the award is shown. For
                    // "skin", the sprite loads from "Prefabs/Ball/" plus the award, e.g. award "X"
                    // gives "Prefabs/Ball/X".
                    SmallBg2.transform.Find(GameManager.Instance.ReadDailyMissionList[num].Award).gameObject.SetActive(true);
                }
                else if (GameManager.Instance.ReadDailyMissionList[num].AwardType == "skin")
                {
                    image_Ball.sprite = Resources.Load<Sprite>("Prefabs/Ball/" + GameManager.Instance.ReadDailyMissionList[num].Award);
                    image_Ball.gameObject.SetActive(true);
                }
                SmallBg2.SetActive(true);
                ShowConfetti();
            }
            else
            {
                text_DiamondText.text = GameManager.Instance.ReadDailyMissionList[num].Award2.ToString();
                SaveData.Instance.StarNum += (GameManager.Instance.ReadDailyMissionList[num].Award2);
                SmallBg.SetActive(true);
                ShowConfetti();
                UIManager.Instance.GetUI<UIGameView>().ChangeDiamondScale();
            }
        }
    }

    void ShowNormalComplete()
    {
        // LevelSelect is 1-based, so level 1 reads index 0 of both ReadMissionList and
        // MissionStatus.
        if (GameManager.Instance.ReadMissionList[GameManager.Instance.LevelSelect - 1].AwardType == "Diamond")
        {
            text_DiamondText.text = GameManager.Instance.ReadMissionList[GameManager.Instance.LevelSelect - 1].Award;
            SaveData.Instance.StarNum += int.Parse(GameManager.Instance.ReadMissionList[GameManager.Instance.LevelSelect - 1].Award);
            SmallBg.SetActive(true);
            ShowConfetti();
            UIManager.Instance.GetUI<UIGameView>().ChangeDiamondScale();
            SaveData.Instance.MissionStatus[GameManager.Instance.LevelSelect - 1] = "Complete";
        }
        else
        {
            // Any non-diamond level award is treated as a ball, and the mission is marked Complete
            // in both branches.
            Ball ball = new Ball();
            ball = GameManager.Instance.ReadBallList.Find(e => e.BallName == GameManager.Instance.ReadMissionList[GameManager.Instance.LevelSelect - 1].Award);
            ball.Status = 2;
            SaveData.Instance.HaveGetBall.Add(ball.BallName);
            SaveData.Instance.HaveGetBalBall.Add(ball);
            SmallBg2.transform.Find(GameManager.Instance.ReadMissionList[GameManager.Instance.LevelSelect - 1].Award).gameObject.SetActive(true);
            SmallBg2.SetActive(true);
            ShowConfetti();
            SaveData.Instance.MissionStatus[GameManager.Instance.LevelSelect - 1] = "Complete";
        }
    }

    void ShowConfetti()
    {
        // Each reward clones the template, so repeated calls get separate particle systems. Local
        // position and scale are set again after reparenting because SetParent keeps the world
        // position.
        ParticleSystem confetti = Instantiate(Confetti, Confetti.transform.localPosition, Quaternion.identity);
        confetti.transform.SetParent(Confetti.transform.parent);
        confetti.transform.localPosition = Confetti.transform.localPosition;
        confetti.transform.localScale = Confetti.transform.localScale;
        confetti.gameObject.SetActive(true);
        confetti.Play();
        AudioManager.Instance.PlaySound(AudioType.pop);
    }

    void Yes()
    {
        OnClickYes();
    }
}

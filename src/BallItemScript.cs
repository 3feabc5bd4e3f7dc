/*
 * Sets up one ball entry in a ball list UI and animates its picture. Compute finds the
 * ReadBallList entry whose BallName equals this object's name and, depending on its YT value, adds
 * that name to SaveData.Instance.HaveGetBall when the entry's condition is met. Otherwise it dims
 * the images and writes progress text. Because HaveGetBall is shared saved state, later Compute
 * calls on any entry see names added by earlier calls. StartIenum builds a looping pulse on the
 * "Ball" child and sets the flag that lets Update spin it, so Update does nothing until
 * StartIenum(true) has run.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BallItemScript : MonoBehaviour {
    /// <summary>
    /// Pulse tween created by StartIenum; it stays paused unless the animation flag is true.
    /// </summary>
    private Tweener tween;
    /// <summary>
    /// Replaced in Compute by the matching ReadBallList entry; the instance created here is only a
    /// placeholder until then.
    /// </summary>
    Ball YourSelf = new Ball();
    private Transform ball;
    /// <summary>
    /// Set only by StartIenum; it gates both the pulse playback and the per-frame rotation in
    /// Update.
    /// </summary>
    private bool CanAni;
    /// <summary>
    /// Added to the child's rotation every frame, so the turn is 0.4 degrees per frame, about 24
    /// degrees per second at 60 frames per second.
    /// </summary>
    Vector3 r = new Vector3(0, 0, -0.4f);
    void Start () {
		
	}

    //计算每个球的解锁情况
    public void Compute() {
        // The object's name is the lookup key, so each entry needs a ReadBallList item with the
        // same BallName; List.Find returns null when nothing matches, and YT is read right after.
        string BallName = transform.name;
        YourSelf=GameManager.Instance.ReadBallList.Find(e => e.BallName == BallName);
        // Every case assigns this before reading it, so the initial value is never used; a YT
        // value matching no case leaves the entry unchanged.
        string GetCanSee = "a";
        switch (YourSelf.YT) {
            case "R":
                // List.Find returns null when the name is absent from HaveGetBall. For this case
                // the name is added the first time, with no condition and no dimming.
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                    SaveData.Instance.HaveGetBall.Add(YourSelf.BallName);
                break;
            case "L":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                {
                    // The saved Level is compared with XZ. For example, Level 3 with XZ 5 leaves
                    // the entry locked and shows "3/5", while Level 5 unlocks it and shows "5/5".
                    if (SaveData.Instance.Level >= YourSelf.XZ)
                    {
                        SaveData.Instance.HaveGetBall.Add(YourSelf.BallName);
                        transform.Find("LImage/Text").GetComponent<Text>().text= YourSelf.XZ + "/" + YourSelf.XZ;
                    }
                    else
                    {
                        // Locked look used throughout: alpha 0.3 on the ball image and 0.5 on the
                        // condition badge.
                        transform.Find("Ball").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("LImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                        transform.Find("LImage/Text").GetComponent<Text>().text = (SaveData.Instance.Level) + "/" + YourSelf.XZ.ToString();
                    }
                }
                else
                    transform.Find("LImage/Text").GetComponent<Text>().text = YourSelf.XZ + "/" + YourSelf.XZ;
                break;
            case "F":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                {
                    // Unlocks once FeiQiuTimes reaches XZ; this case writes no progress text.
                    if (SaveData.Instance.FeiQiuTimes >= YourSelf.XZ)
                        SaveData.Instance.HaveGetBall.Add(YourSelf.BallName);
                    else
                    {
                        transform.Find("Ball").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("FImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    }
                }
                break;
            case "C":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                // Compute never adds the name for this case; it only dims the entry while the name
                // is absent.
                if (GetCanSee == null)
                {
                    transform.Find("Ball").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                    transform.Find("CImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                }
                break;
            case "M":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                {
                    // Unlocks once TimeTotalBall reaches XZ and hides the counter text; otherwise
                    // the entry is dimmed and shows "count/XZ", for example "4/10".
                    if (SaveData.Instance.TimeTotalBall >= YourSelf.XZ)
                    {
                        SaveData.Instance.HaveGetBall.Add(YourSelf.BallName);
                        transform.Find("MImage/Text").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("Ball").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("MImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                        transform.Find("MImage/Text").GetComponent<Text>().text = SaveData.Instance.TimeTotalBall + "/" + YourSelf.XZ;
                    }
                }
                else
                    transform.Find("MImage/Text").gameObject.SetActive(false);
                break;
            case "V":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                {
                    // Unlocks as soon as NoAds is true.
                    if (SaveData.Instance.NoAds)
                        SaveData.Instance.HaveGetBall.Add(YourSelf.BallName);
                    else
                    {
                        transform.Find("Ball").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("VImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    }
                }
                break;
            case "B":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                {
                    transform.Find("Ball").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                    // Like the "C" case, only dims; the name is never added here.
                    transform.Find("BImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                }
                break;
            case "Active":
                GetCanSee = SaveData.Instance.HaveGetBall.Find(e => e.ToString() == YourSelf.BallName);
                if (GetCanSee == null)
                {
                    // Here the picture is the child named after the ball itself rather than
                    // "Ball", and its own children are dimmed too.
                    transform.Find(BallName).GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                    Transform BallTf = transform.Find(BallName);
                    if (BallName == "FeiDie")
                    {
                        for (int i = 0; i < 2; i++)//飞碟上下Obj
                        {
                            BallTf.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        }
                        Transform PoolTf = BallTf.Find("DianPool").transform;
                        // The dots get a red tint (1, 0, 0) at alpha 0.3 instead of white.
                        for (int i = 0; i < PoolTf.childCount; i++)//点池
                        {
                            PoolTf.GetChild(i).GetComponent<Image>().color = new Color(1, 0, 0, 0.3f);
                        }
                    }
                    else
                    {
                        // For other names, every direct child of the picture is dimmed.
                        for (int i = 0; i < BallTf.childCount; i++)
                        {
                            BallTf.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        }
                    }
                    transform.Find("ActiveImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                }
                break;
        }
    }

    /// <summary>
    /// Looks up "Ball" again on each call and creates a new tween each time. The tween is paused
    /// first and then played only when a is true; otherwise DOKill stops every tween on the child,
    /// including the one just built, and scale is reset so it doesn't freeze mid-pulse.
    /// </summary>
    public void StartIenum(bool a) {
        CanAni = a;
        ball = transform.Find("Ball");
        // Scales from 1 to 0.95 in one second and back in the next; a loop count of -1 repeats it
        // forever.
        tween = ball.DOScale(new Vector3(0.95f, 0.95f), 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        tween.Pause();
        if (CanAni)
            tween.Play();
        else
        {
            ball.DOKill();
            ball.localScale = Vector3.one;
        }
    }
    private void Update()
    {
        // ball is assigned in StartIenum before the flag can become true, so the lookup always
        // precedes the rotation.
        if (CanAni)
            ball.Rotate(r);
    }
}

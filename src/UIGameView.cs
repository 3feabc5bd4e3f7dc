/*
 * Drives the in-game screen of a swipe-to-shoot ball game in four modes chosen by
 * GameManager.Instance.GameMode: Normal, Story, Time and Special. Start loads the saved skins,
 * records starting positions, calls Initial to reset the shared GameManager and SaveData counters,
 * and spawns the first ball with CreateNewBall. Update turns a single-finger upward swipe into a
 * call to Shot. Shot clears GameManager.Instance.CanClick, launches the ball, starts the mode's
 * shadow or countdown coroutine and switches the rim colliders to triggers. CreateNewBall sets
 * CanClick back to true, so input stays closed from one launch until the next ball exists. Other
 * classes call the public methods to update the score, mission, story and effect displays.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/// <summary>
/// Most referenced GameObjects are wired in the scene and are toggled, tweened or cloned here
/// rather than built from scratch.
/// </summary>
public class UIGameView : UIBase
{
    //左右
    public GameObject BgImage;
    public GameObject LeftWall;
    public GameObject RightWall;
    public GameObject UpWall;
    public GameObject DownWall;
    public GameObject DownWall2;
    /// <summary>
    /// Both carry a CircleCollider2D that OpenTrigger turns into a trigger and RecoverCol makes
    /// solid again.
    /// </summary>
    public GameObject LeftKuang;
    public GameObject RightKuang;
    public GameObject WangParent;

    //小球
    public GameObject Ball;
    /// <summary>
    /// Pig through HaHa are alternative ball templates. CreateNewBall clones the one whose name
    /// matches SaveData.Instance.BallSprite and falls back to Ball for any other name.
    /// </summary>
    public GameObject Pig;
    public GameObject GuaiShou;
    public GameObject Clock;
    public GameObject HuaJi;
    public GameObject Robot;
    public GameObject FengShan;
    public GameObject FeiDie;
    public GameObject HaHa;
    /// <summary>
    /// The ball currently in play, replaced by each CreateNewBall call. Update hit-tests touches
    /// against it and Shot launches it.
    /// </summary>
    public GameObject NewBall;
    /// <summary>
    /// Aim arrow, hidden on the first shot and by SetBallStatus.
    /// </summary>
    public GameObject Arraw;
    /// <summary>
    /// Shadow under the waiting ball. SetShadowPos makes it follow the ball in flight, and
    /// CloseShadowPos or RecoverBallPos put it back.
    /// </summary>
    public GameObject BallShadow;
    /// <summary>
    /// Marker objects whose localPosition receives the touch points converted into rect's local
    /// space; StartPos and LastPos copy their values.
    /// </summary>
    public GameObject StartPosObj;
    public GameObject LastPosObj;
    /// <summary>
    /// Shot reads only the local y of BallLine and BallLine2, as the height used in the aim
    /// calculation.
    /// </summary>
    public GameObject BallLine;
    public GameObject BallLine2;
    public GameObject GLine;    
    public GameObject Wrong;

    // 框框
    public GameObject KuangBgObj;
    public GameObject KuangObj;

    //积分
    public GameObject TopMoveObj;
    /// <summary>
    /// Each score text has a shadow copy that is always given the same string.
    /// </summary>
    public Text text_Score;
    public Text text_ScoreShadow;
    public Text text_EveryAdd;
    public Text text_TimeTime;
    /// <summary>
    /// Countdown display, shown only in Time mode.
    /// </summary>
    public GameObject TimeTime;

    //圆圈
    public GameObject Ring;
    public GameObject RingLine;

    //奖励文字
    public GameObject Diamond;
    public GameObject DiamondObj;
    public GameObject DiamondText;
    public GameObject DiamondImage;

    //随机生成
    public GameObject Random;
    
    // 特殊关卡
    public GameObject SpecialObj;
    /// <summary>
    /// Special-mode HUD panels. Initial shows the ones that belong to the current MissionNum, and
    /// SpecialGameOver hides them again.
    /// </summary>
    public GameObject BallNumAn;
    public GameObject TimeBanAn;
    public GameObject GoalNumAn;
    public GameObject CompleteTips;
    public GameObject FailTips;

    //关卡进度条
    public GameObject MissionSliderObj;
    public Slider MissionSlider;
    public Text text_MissionScore;
    public Text text_MissionTitle;
    public Text text_MissionTitleShadow;

    // 礼品
    public Button btn_Gift;

    // 特殊关卡内容
    public Text text_BallNum;
    public Text text_BallNumShadow;
    public Text text_TimeBan;
    public Text text_GoalNum;
    public Text text_GoalNumShadow;

    // 故事背景
    public GameObject StoryObj;
    public GameObject Male;
    public GameObject MaleEmoji;
    public GameObject Famale;
    public GameObject FamaleEmoji;
    public Text Content;
    /// <summary>
    /// Rest position of StoryObj, captured in Start. Slide-in and parked placements are offsets
    /// from it.
    /// </summary>
    private Vector3 StoryObjVector;

    /// <summary>
    /// Frames of the flipbook played by SetWangChange. Frame 0 is also the frame it rests on
    /// afterwards.
    /// </summary>
    public Sprite[] WangSprite;
    public GameObject Wang;
    /// <summary>
    /// The two net boxes whose BoxCollider2D, together with the rims, OpenTrigger and RecoverCol
    /// switch.
    /// </summary>
    public GameObject LanWang1;
    public GameObject LanWang2;
    /// <summary>
    /// Touch-down and latest touch points, in rect's local space.
    /// </summary>
    Vector3 StartPos;
    Vector3 LastPos;
    /// <summary>
    /// Colour of the floating +N text, chosen in Initial from SaveData.Instance.KuangSprite.
    /// </summary>
    private Color AddColor;
    /// <summary>
    /// Vertical term added to the swipe vector when Shot computes the launch direction.
    /// </summary>
    private Vector3 Y;
    /// <summary>
    /// Gate that lets IeCreate spawn only one ball per 0.1 s wait.
    /// </summary>
    private bool CanCreate = true;
    /// <summary>
    /// Start places of the floating +N text, the shadow, the frame and the board. Start captures
    /// them, and later resets return the objects to these values.
    /// </summary>
    private Vector3 ShowAddLocalPos;
    private Vector3 ShadowInitPos;
    private Vector3 KuangInitPos;
    private Vector3 KuangBgInitPos;

    /// <summary>
    /// 每日任务列表
    /// </summary>
    private List<DailyMission> dailyMissions = new List<DailyMission>();
    /// <summary>
    /// 倒计时
    /// </summary>
    private int totalTime = 20;
    /// <summary>
    /// 钻石原位置
    /// </summary>
    private Vector3 DiamondPos;
    /// <summary>
    /// Ends of the horizontal spawn range. Start copies the Random marker's local position into
    /// minRandom and mirrors its x for maxRandom. For example, a marker at x = -300 gives a range
    /// of -300 to 300 at the marker's height.
    /// </summary>
    private Vector3 minRandom;
    private Vector3 maxRandom;

    #region OnclickCallback
    //按钮事件
    public Button btn_Stop;
    public Button btn_Complete;
    public Button btn_Fail;
    public Button btn_Retry;
    /// <summary>
    /// Raised by the stop, complete, fail and retry buttons. The handlers invoke them without a
    /// null check, so the owner of this view must assign each one before its button can be pressed.
    /// </summary>
    public OrderCallback OnClickStop;
    public OrderCallback OnClickComplete;
    public OrderCallback OnClickFail;
    public OrderCallback OnClickRetry;
    #endregion

    //开始前移动过手指的距离
    public int FingerDistance;

    //重生时间
    private float MaxTime;

    //下一个球的编号
    public int NowNumber;

    //死亡次数
    private int DeadTime;

    // 喷漆和框的初始位置
    public GameObject Tattoo;
    public GameObject Ban;
    public GameObject Kuang;
    /// <summary>
    /// Frame effect. CreateNewBall shows it in Normal and Story only when ParticalInt is 3 or more,
    /// and Initial hides it.
    /// </summary>
    public GameObject KuangEffect;

    // 大背景
    public GameObject BgEffect;
    /// <summary>
    /// Second full-screen flash, used by ShowBgEffect when ParticalInt is 4 or more. Start picks
    /// its sprite from SuperColor.
    /// </summary>
    public GameObject BgEffect2;

    /// <summary>
    /// 框框距离作为背景内部的长度
    /// </summary>
    private float KuangWidth;

    //规定的范围
    private RectTransform rect;

    /// <summary>
    /// 框框在点击后能否还能继续变换位置
    /// </summary>
    private bool CanChangeTop;

    /// <summary>
    /// 能否显示背景大特效
    /// </summary>
    private bool CanShowBgEffect;

    /// <summary>
    /// 能否还能选择视频控制王
    /// </summary>
    private bool CanControllWang;

    /// <summary>
    /// 点击到球可以改变球的发射方向
    /// </summary>
    private bool CanGoOn;

    /// <summary>
    ///  记录时间的时候用
    /// </summary>
    private float NormalAddTime;

    /// <summary>
    /// 分数的长度，用来判断字符串的长度
    /// </summary>
    private int scoreLength;

    /// <summary>
    /// 顶部滚动条原先的高度
    /// </summary>
    private float Topy;


    /// <summary>
    /// Sets up the skins, captures the initial positions, resets the run and spawns the first ball.
    /// The order of these steps matters, as noted below.
    /// </summary>
    private void Start()
    {
        // Swipe length, in rect's local units, beyond which a moving touch launches at once
        // without waiting for release.
        FingerDistance = 300;

        // 初始设置外观

        Tattoo.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Spray/" + SaveData.Instance.SpraySprite);
        // Skins are loaded from Resources by the names saved in SaveData. The frame skin name also
        // selects the board and frame-effect sprites. Frame and ball get both an Image and a
        // SpriteRenderer sprite because the mode decides which of the two is visible.
        Ban.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ban/" + SaveData.Instance.KuangSprite);
        Kuang.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" + SaveData.Instance.KuangSprite);
        Ball.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" + SaveData.Instance.BallSprite);
        Kuang.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" + SaveData.Instance.KuangSprite);
        Ball.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" + SaveData.Instance.BallSprite);
        KuangEffect.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Prefabs/KuangEffect/" + SaveData.Instance.KuangSprite);
        // SuperColor is overwritten only when the selected ball has an entry in the colour list.
        // Otherwise it keeps its current value, and the background effect sprite loaded next is
        // named after it either way.
        if (GameManager.Instance.ReadBallColorList.Find(e => e.BallName == SaveData.Instance.BallSprite) != null)
        {
            GameManager.Instance.SuperColor = GameManager.Instance.ReadBallColorList.Find(e => e.BallName == SaveData.Instance.BallSprite).BallColor;
        }       
 
        BgEffect2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Bg/" + GameManager.Instance.SuperColor);

        // Normal and Story draw the frame, net and ball through SpriteRenderer, while the other
        // modes enable the Image components instead. Only the template matching the saved ball
        // name is made visible. Daily missions are loaded only for these two modes, and Normal is
        // the only mode in which the mission bar indexes them.
        if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
        {
            Kuang.GetComponent<SpriteRenderer>().enabled = true;
            Kuang.GetComponent<Image>().enabled = true;
            Wang.GetComponent<SpriteRenderer>().enabled = true;
            if (SaveData.Instance.BallSprite == "Pig")
            {
                Pig.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "GuaiShou")
            {
                GuaiShou.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "Clock")
            {
                Clock.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "HuaJi")
            {
                HuaJi.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "Robot")
            {
                Robot.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "FengShan")
            {
                FengShan.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "FeiDie")
            {
                FeiDie.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (SaveData.Instance.BallSprite == "HaHa")
            {
                HaHa.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                Ball.GetComponent<SpriteRenderer>().enabled = true;
            }
            KuangEffect.GetComponent<SpriteRenderer>().enabled = true;
            dailyMissions = GameManager.Instance.ReadDailyMissionList;
        }
        else
        {
            Kuang.GetComponent<SpriteRenderer>().enabled = false;
            Kuang.GetComponent<Image>().enabled = true;
            Wang.GetComponent<Image>().enabled = true;

            if (SaveData.Instance.BallSprite == "Pig")
            {
                Pig.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "GuaiShou")
            {
                GuaiShou.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "Clock")
            {
                Clock.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "HuaJi")
            {
                HuaJi.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "Robot")
            {
                Robot.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "FengShan")
            {
                FengShan.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "FeiDie")
            {
                FeiDie.GetComponent<Image>().enabled = true;

            }
            else if (SaveData.Instance.BallSprite == "HaHa")
            {
                HaHa.GetComponent<Image>().enabled = true;

            }
            else
            {
                Ball.GetComponent<Image>().enabled = true;

            }
        }

        // On screens larger than 1080 x 1920 in either dimension, the background is stretched to
        // the full pixel size.
        if (Screen.width > 1080 || Screen.height > 1920)
        {
            BgImage.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        }

        
        MaxTime = 60f;
        // Initial positions are captured before Initial and CreateNewBall run. CreateNewBall ends
        // with CloseShadowPos, which needs ShadowInitPos.
        StartPos = StartPosObj.transform.localPosition;
        ShowAddLocalPos = text_EveryAdd.transform.localPosition;
        ShadowInitPos = BallShadow.transform.localPosition;
        KuangInitPos = KuangObj.transform.localPosition;
        KuangBgInitPos = KuangBgObj.transform.localPosition;
        DiamondPos = Diamond.transform.localPosition;
        Debug.LogError(StartPos);
        StoryObjVector = StoryObj.transform.localPosition;
        // Initial sets the score to 0, so the first CreateNewBall takes the fixed-position branch.
        // That branch does not need minRandom, which is filled only a few lines below.
        Initial();
        CreateNewBall();
        btn_Stop.onClick.AddListener(Stop);
        btn_Complete.onClick.AddListener(Complete);
        btn_Fail.onClick.AddListener(Fail);
        btn_Retry.onClick.AddListener(Retry);
        ShowDiamondText();
        ShowMissionSlider();
        // KuangWidth bounds the horizontal scatter of bonus diamonds. rect is the space in which
        // Update measures touches, and it is set here before the first Update runs.
        KuangWidth = Kuang.GetComponent<RectTransform>().sizeDelta.x;
        rect = transform.parent.GetComponent<RectTransform>();

        minRandom = Random.transform.localPosition;
        maxRandom = new Vector3(-Random.transform.localPosition.x, Random.transform.localPosition.y, 0);



    }
    /// <summary>
    /// Limits the random mission popup in CreateNewBall to once per run. Initial resets it.
    /// </summary>
    bool CanRand = false;

    /// <summary>
    /// Elapsed seconds of the Time-mode countdown. ReduceTimeTime accumulates it and Initial resets
    /// it to 0.
    /// </summary>
    private double timeCha;
    /// <summary>
    /// Seconds and hundredths shown by the Time-mode countdown.
    /// </summary>
    private int second;
    private int millsecond;
    /// <summary>
    /// Touch handling runs every frame, so no touch phase is missed, but only while time runs, no
    /// other panel is open and exactly one finger is down; two-finger or zero-touch frames are
    /// ignored entirely.
    /// </summary>
    private void Update()
    {
        // AnotherPanel is set whenever a result, mission or story panel takes over. That freezes
        // swiping behind the panel.
        if (GameManager.Instance.AnotherPanel || Time.timeScale == 0)
            return;
        if (Input.touchCount != 1)
        {
            return;
        }
        //只有一个手指时执行
        if (GameManager.Instance.CanClick)
        {
            // CanClick is false from the moment a shot triggers until CreateNewBall has placed the
            // next ball, so a second swipe cannot launch during that time.
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // A touch that lands on a selected UI object whose name contains "Button" never
                // arms the swipe. Any other touch arms it, subject to the hit test below.
                if (EventSystem.current.currentSelectedGameObject)
                {
                    if (!EventSystem.current.currentSelectedGameObject.name.Contains("Button"))
                    {
                        CanGoOn = true;
                    }
                    else
                    {
                        Debug.LogError("点到了按钮");
                    }
                }
                else
                {
                    CanGoOn = true;
                }
                Vector2 localPos;
                // The screen point is converted into the local space of the parent RectTransform
                // through the main camera.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, touch.position, Camera.main, out localPos);

                StartPosObj.transform.localPosition = localPos;
                StartPos = StartPosObj.transform.localPosition;

                // The hit test is a square around the ball whose half-width is the collider
                // radius. Normal, Story and Special missions 1 and 3 require the touch to start
                // inside it. Time mode and Special missions 2 and 4 skip the test, so there a
                // swipe may start anywhere.
                float Len = NewBall.GetComponent<CircleCollider2D>().radius;
                if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
                {
                    if (StartPos.x > NewBall.transform.localPosition.x - Len && StartPos.x < NewBall.transform.localPosition.x + Len &&
                        StartPos.y > NewBall.transform.localPosition.y - Len && StartPos.y < NewBall.transform.localPosition.y + Len)
                    {
                        if (CanGoOn)
                        {
                            CanGoOn = true;
                        }
                    }
                    else
                    {
                        CanGoOn = false;
                    }
                }
                else if (GameManager.Instance.GameMode == "Special")
                {
                    if (GameManager.Instance.MissionNum == 1 || GameManager.Instance.MissionNum == 3)
                    {
                        if (StartPos.x > NewBall.transform.localPosition.x - Len && StartPos.x < NewBall.transform.localPosition.x + Len &&
                        StartPos.y > NewBall.transform.localPosition.y - Len && StartPos.y < NewBall.transform.localPosition.y + Len)
                        {
                            if (CanGoOn)
                            {
                                CanGoOn = true;
                            }
                        }
                        else
                        {
                            CanGoOn = false;
                        }
                    }
                }

            }
            // While the finger moves, a swipe longer than FingerDistance that ends above both the
            // ball and the start point launches at once with the current point. Clearing CanGoOn
            // first keeps later Moved and Ended phases of the same touch from shooting again.
            if (touch.phase == TouchPhase.Moved)
            {
                if (CanGoOn)
                {
                    Vector2 localPos;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, touch.position, Camera.main, out localPos);
                    LastPosObj.transform.localPosition = localPos;
                    LastPos = LastPosObj.transform.localPosition;

                    // Example: touch-down at (0, -600) and current point at (0, -250) give a
                    // length of 350. That is more than 300 and points upward, so the ball fires
                    // before release.
                    if ((LastPos - StartPos).magnitude > FingerDistance)
                    {
                        if (LastPos.y > NewBall.transform.localPosition.y && LastPos.y > StartPos.y)
                        {
                            CanGoOn = false;
                            GameManager.Instance.CanClick = false;
                            Shot(LastPos);
                        }
                    }
                }
            }
            // On release, a shorter swipe still fires if the finger rose more than 100 units and
            // ends above the ball. This path calls the parameterless Shot, which reads the LastPos
            // field set just before.
            if (touch.phase == TouchPhase.Ended)
            {
                if (CanGoOn)
                {
                    CanGoOn = false;
                    Vector2 localPos;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, touch.position, Camera.main, out localPos);
                    LastPosObj.transform.localPosition = localPos;
                    LastPos = LastPosObj.transform.localPosition;
                    if (LastPos.y > NewBall.transform.localPosition.y && LastPos.y > StartPos.y && LastPos.y - StartPos.y > 100f)
                    {
                        GameManager.Instance.CanClick = false;
                        Shot();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Launches NewBall using the LastPos field as the swipe end. It leaves the menu on the first
    /// shot, starts the mode's shadow or timer coroutine, then launches the ball and sets up trail
    /// effects and colliders.
    /// </summary>
    private void Shot()
    {
        if (Arraw.activeSelf)
        {
            Arraw.SetActive(false);
        }
        // While the select view still exists, this is the first shot of a session: its buttons are
        // moved away and the stop button appears.
        if (MonoSingleton<UIManager>.Instance.GetUI<UISelectView>())
        {
            MonoSingleton<UIManager>.Instance.GetUI<UISelectView>().StartButtonMove();
            btn_Stop.gameObject.SetActive(true);
            
            // In Story mode, while any chapter remains, this first swipe only opens the story and
            // returns without launching. CanClick is given back here only when the diamond panel
            // was showing.
            if (GameManager.Instance.GameMode == "Story")
            {
                if (DiamondObj.activeSelf)
                {
                    DiamondObj.SetActive(false);
                    GameManager.Instance.CanClick = true;

                    if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
                    {
                        MonoSingleton<UIManager>.Instance.ShowUI("StoryView");
                        MonoSingleton<UIManager>.Instance.GetUI<UIStoryView>().ShowContent();
                    }
                    ShowStoryText();
                }
                if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
                {
                    return;
                }
            }
        }

        // These coroutines are started by name so that CloseShadowPos, ShowCompleteTip and the
        // countdowns can stop them by name. Unity's StopCoroutine(string) stops only coroutines
        // that were started with a string.
        if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
        {
            if (!TopMoveObj.activeSelf)
            {
                TopMoveObj.SetActive(true);
                if (GameManager.Instance.GameMode == "Normal") // Normal
                {
                    AudioManager.Instance.PlaySound(AudioType.start);
                }
            }
            StartCoroutine("SetShadowPos");
        }
        else if (GameManager.Instance.GameMode == "Time")
        {
            if (!TopMoveObj.activeSelf)
            {
                TopMoveObj.SetActive(true);

            }
            if (!TimeTime.activeSelf)
            {
                TimeTime.SetActive(true);
                AudioManager.Instance.PlaySound(AudioType.start);
            }
            // TimeStartTime keeps later shots from starting a second countdown. Initial clears it.
            if (!GameManager.Instance.TimeStartTime)
            {
                StartCoroutine("ReduceTimeTime");
            }
        }
        else if (GameManager.Instance.GameMode == "Special")
        {
            switch (GameManager.Instance.MissionNum)
            {
                case 1:
                    StartCoroutine("SetShadowPos");
                    break;
                case 2:
                    if (!GameManager.Instance.TimeStartTime)
                    {
                        StartCoroutine("SpecialReduceTimeTime");
                    }
                    break;
                case 3:
                    StartCoroutine("SetShadowPos");
                    break;
                case 4:
                    if (!GameManager.Instance.TimeStartTime)
                    {
                        StartCoroutine("SpecialReduceTimeTime");
                    }
                    break;
                default:
                    break;
            }
        }
        // The launch direction is the swipe vector plus a vertical term from the touch start up to
        // BallLine2. Example: start (0, -600), end (100, -300) and BallLine2 at y 400 give pos0
        // (100, 300), Y (0, 1000) and Force (100, 1300), so the ball goes only slightly right of
        // straight up. Only the normalized direction is passed to the ball.
        Vector3 pos0 = LastPos - StartPos;
        Y = new Vector3(0, BallLine2.transform.localPosition.y - StartPos.y);
        Vector3 Force = pos0 + Y;
        float a = BallLine.transform.localPosition.y / Force.normalized.y;
        float cc = a * Force.normalized.x;
        float speed = 14000;

        // HaveShot keeps a ball from being launched twice. Time mode and Special missions 2 and 4
        // mark the ball as shot, make it a trigger and spawn the next ball 0.1 s later through
        // IeCreate, which allows rapid fire. In the other modes the next ball waits for a later
        // CreateNewBall call.
        if (!NewBall.GetComponent<BallController>().HaveShot)
        {
            NewBall.transform.GetComponent<BallController>().Shot(Force.normalized);
            NewBall.transform.GetComponent<BallController>().StartRotate();
            ChangeScale(NewBall);
            if (GameManager.Instance.GameMode == "Time")
            {
                NewBall.GetComponent<CircleCollider2D>().isTrigger = true;
                NewBall.GetComponent<BallController>().HaveShot = true;
                StartCoroutine(IeCreate());
            }
            else if(GameManager.Instance.GameMode == "Normal")
            {
                // The trail effect depends on ParticalInt. A value of 1 enables the Fire child. A
                // value of 2 tints and enables TwoFire according to SuperColor; values outside "2"
                // to "10" keep its existing tint. A value of 3 or more enables the child named
                // "11" for balls whose name contains "Rainbow" or whose YT is "Active", and
                // otherwise the child named after SuperColor.
                if (GameManager.Instance.ParticalInt == 1)
                {
                    NewBall.transform.Find("Fire").gameObject.SetActive(true);                   
                }
                else if (GameManager.Instance.ParticalInt == 2)
                {
                    switch (GameManager.Instance.SuperColor)
                    {
                        case "2":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.4509804f, 0.12941177f, 1);
                            break;
                        }
                        case "3":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.34509805f, 0.12941177f, 1);
                            break;
                        }
                        case "4":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.34117648f, 0.5882353f, 0.25882354f, 1);
                            break;
                        }
                        case "5":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.12156863f, 0.36862746f, 0.10980392f, 1f);
                            break;
                        }
                        case "6":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.16862746f, 0.5764706f, 0.5647059f, 1);
                            break;
                        }
                        case "7":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.23137255f, 0.18431373f, 0.48235294f, 1);
                            break;
                        }
                        case "8":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.40392157f, 0.18431373f, 0.48235294f, 1);
                            break;
                        }
                        case "9":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5411765f, 0.29803923f, 0.47058824f, 1);
                            break;
                        }
                        case "10":
                        {
                            NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5686275f, 0.37254903f, 0.03137255f, 1);
                            break;
                        }
                    }
                    NewBall.transform.Find("TwoFire").gameObject.SetActive(true);
                }
                else if (GameManager.Instance.ParticalInt >= 3)
                {                 
                    // ReadBallList must contain the saved ball name, because the YT of the found
                    // entry is read directly.
                    if (SaveData.Instance.BallSprite.Contains("Rainbow") || GameManager.Instance.ReadBallList.Find(e => e.BallName == SaveData.Instance.BallSprite).YT == "Active")
                    {
                        NewBall.transform.Find("11").gameObject.SetActive(true);
                    }
                    else
                    {
                        NewBall.transform.Find(GameManager.Instance.SuperColor.ToString()).gameObject.SetActive(true);
                    }
                }
                // SetEnable lowers the frame and net sorting order to 2 and restores the regular
                // lower wall. OpenTrigger then stops the rims and net from blocking the ball
                // physically.
                SetEnable();
                OpenTrigger();
            }
            else if (GameManager.Instance.GameMode == "Story")
            {
                // Story uses the same trail selection as Normal.
                if (GameManager.Instance.ParticalInt == 1)
                {
                    NewBall.transform.Find("Fire").gameObject.SetActive(true);
                }
                else if (GameManager.Instance.ParticalInt == 2)
                {
                    switch (GameManager.Instance.SuperColor)
                    {
                        case "2":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.4509804f, 0.12941177f, 1);
                                break;
                            }
                        case "3":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.34509805f, 0.12941177f, 1);
                                break;
                            }
                        case "4":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.34117648f, 0.5882353f, 0.25882354f, 1);
                                break;
                            }
                        case "5":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.12156863f, 0.36862746f, 0.10980392f, 1f);
                                break;
                            }
                        case "6":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.16862746f, 0.5764706f, 0.5647059f, 1);
                                break;
                            }
                        case "7":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.23137255f, 0.18431373f, 0.48235294f, 1);
                                break;
                            }
                        case "8":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.40392157f, 0.18431373f, 0.48235294f, 1);
                                break;
                            }
                        case "9":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5411765f, 0.29803923f, 0.47058824f, 1);
                                break;
                            }
                        case "10":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5686275f, 0.37254903f, 0.03137255f, 1);
                                break;
                            }
                    }
                    NewBall.transform.Find("TwoFire").gameObject.SetActive(true);
                }
                else if (GameManager.Instance.ParticalInt >= 3)
                {
                    if (SaveData.Instance.BallSprite.Contains("Rainbow") || GameManager.Instance.ReadBallList.Find(e => e.BallName == SaveData.Instance.BallSprite).YT == "Active")
                    {
                        NewBall.transform.Find("11").gameObject.SetActive(true);

                    }
                    else
                    {
                        NewBall.transform.Find(GameManager.Instance.SuperColor.ToString()).gameObject.SetActive(true);

                    }
                }
                SetEnable();
                OpenTrigger();
            }
            else if (GameManager.Instance.GameMode == "Special")
            {
                // Special missions 1 and 3 switch the colliders as Normal does but add no trail.
                // Missions 2 and 4 take the rapid-fire path, as in Time mode.
                switch (GameManager.Instance.MissionNum)
                {
                    case 1:
                        OpenTrigger();
                        break;
                    case 2:
                        NewBall.GetComponent<CircleCollider2D>().isTrigger = true;
                        NewBall.GetComponent<BallController>().HaveShot = true;
                        StartCoroutine(IeCreate());
                        break;
                    case 3:
                        OpenTrigger();
                        break;
                    case 4:
                        NewBall.GetComponent<CircleCollider2D>().isTrigger = true;
                        NewBall.GetComponent<BallController>().HaveShot = true;
                        StartCoroutine(IeCreate());
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Shot(), but aims at the point passed in from a long swipe in Update. It takes
    /// the vertical term from BallLine rather than BallLine2.
    /// </summary>
    private void Shot(Vector3 last)
    {
        if (Arraw.activeSelf)
        {
            Arraw.SetActive(false);
        }
        if (MonoSingleton<UIManager>.Instance.GetUI<UISelectView>())
        {
            MonoSingleton<UIManager>.Instance.GetUI<UISelectView>().StartButtonMove();
            btn_Stop.gameObject.SetActive(true);

            if (GameManager.Instance.GameMode == "Story")
            {
                if (DiamondObj.activeSelf)
                {
                    DiamondObj.SetActive(false);
                    GameManager.Instance.CanClick = true;

                    if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
                    {
                        MonoSingleton<UIManager>.Instance.ShowUI("StoryView");
                        MonoSingleton<UIManager>.Instance.GetUI<UIStoryView>().ShowContent();
                    }
                    ShowStoryText();
                }
                if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
                {
                    return;
                }
            }
        }

        if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
        {
            if (!TopMoveObj.activeSelf)
            {
                TopMoveObj.SetActive(true);
                if (GameManager.Instance.GameMode == "Normal") // Normal
                {
                    AudioManager.Instance.PlaySound(AudioType.start);
                }
            }
            StartCoroutine("SetShadowPos");
        }
        else if (GameManager.Instance.GameMode == "Time")
        {
            if (!TopMoveObj.activeSelf)
            {
                TopMoveObj.SetActive(true);

            }
            if (!TimeTime.activeSelf)
            {
                TimeTime.SetActive(true);
                AudioManager.Instance.PlaySound(AudioType.start);
            }
            if (!GameManager.Instance.TimeStartTime)
            {
                StartCoroutine("ReduceTimeTime");
            }
        }
        else if (GameManager.Instance.GameMode == "Special")
        {
            switch (GameManager.Instance.MissionNum)
            {
                case 1:
                    StartCoroutine("SetShadowPos");
                    break;
                case 2:
                    if (!GameManager.Instance.TimeStartTime)
                    {
                        StartCoroutine("SpecialReduceTimeTime");
                    }
                    break;
                case 3:
                    StartCoroutine("SetShadowPos");
                    break;
                case 4:
                    if (!GameManager.Instance.TimeStartTime)
                    {
                        StartCoroutine("SpecialReduceTimeTime");
                    }
                    break;
                default:
                    break;
            }
        }
        // Example: start (0, -600), end (0, -250) and BallLine at y 300 give pos0 (0, 350), Y (0,
        // 900) and Force (0, 1250), a launch straight up.
        Vector3 pos0 = last - StartPos;
        Y = new Vector3(0, BallLine.transform.localPosition.y - StartPos.y);
        Vector3 Force = pos0 + Y;
        float a = BallLine2.transform.localPosition.y / Force.normalized.y;
        float cc = a * Force.normalized.x;
        float speed = 14000;
 
        if (!NewBall.GetComponent<BallController>().HaveShot)
        {
            NewBall.transform.GetComponent<BallController>().Shot(Force.normalized);
            NewBall.transform.GetComponent<BallController>().StartRotate();
            ChangeScale(NewBall);
            if (GameManager.Instance.GameMode == "Time")
            {
                NewBall.GetComponent<CircleCollider2D>().isTrigger = true;
                NewBall.GetComponent<BallController>().HaveShot = true;               
                StartCoroutine(IeCreate());
            }
            else if (GameManager.Instance.GameMode == "Normal")
            {
                if (GameManager.Instance.ParticalInt == 1)
                {
                    NewBall.transform.Find("Fire").gameObject.SetActive(true);

                }
                else if (GameManager.Instance.ParticalInt == 2)
                {
                    switch (GameManager.Instance.SuperColor)
                    {
                        case "2":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.4509804f, 0.12941177f, 1);
                                break;
                            }
                        case "3":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.34509805f, 0.12941177f, 1);
                                break;
                            }
                        case "4":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.34117648f, 0.5882353f, 0.25882354f, 1);
                                break;
                            }
                        case "5":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.12156863f, 0.36862746f, 0.10980392f, 1f);
                                break;
                            }
                        case "6":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.16862746f, 0.5764706f, 0.5647059f, 1);
                                break;
                            }
                        case "7":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.23137255f, 0.18431373f, 0.48235294f, 1);
                                break;
                            }
                        case "8":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.40392157f, 0.18431373f, 0.48235294f, 1);
                                break;
                            }
                        case "9":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5411765f, 0.29803923f, 0.47058824f, 1);
                                break;
                            }
                        case "10":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5686275f, 0.37254903f, 0.03137255f, 1);
                                break;
                            }
                    }
                    NewBall.transform.Find("TwoFire").gameObject.SetActive(true);
                }
                else if (GameManager.Instance.ParticalInt >= 3)
                {

                    if (SaveData.Instance.BallSprite.Contains("Rainbow") || GameManager.Instance.ReadBallList.Find(e => e.BallName == SaveData.Instance.BallSprite).YT == "Active")
                    {
                        NewBall.transform.Find("11").gameObject.SetActive(true);

                    }
                    else
                    {
                        NewBall.transform.Find(GameManager.Instance.SuperColor.ToString()).gameObject.SetActive(true);

                    }
                }
                SetEnable();
                OpenTrigger();
            }
            else if (GameManager.Instance.GameMode == "Story")
            {
                if (GameManager.Instance.ParticalInt == 1)
                {
                    NewBall.transform.Find("Fire").gameObject.SetActive(true);

                }
                else if (GameManager.Instance.ParticalInt == 2)
                {
                    switch (GameManager.Instance.SuperColor)
                    {
                        case "2":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.4509804f, 0.12941177f, 1);
                                break;
                            }
                        case "3":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.49411765f, 0.34509805f, 0.12941177f, 1);
                                break;
                            }
                        case "4":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.34117648f, 0.5882353f, 0.25882354f, 1);
                                break;
                            }
                        case "5":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.12156863f, 0.36862746f, 0.10980392f, 1f);
                                break;
                            }
                        case "6":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.16862746f, 0.5764706f, 0.5647059f, 1);
                                break;
                            }
                        case "7":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.23137255f, 0.18431373f, 0.48235294f, 1);
                                break;
                            }
                        case "8":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.40392157f, 0.18431373f, 0.48235294f, 1);
                                break;
                            }
                        case "9":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5411765f, 0.29803923f, 0.47058824f, 1);
                                break;
                            }
                        case "10":
                            {
                                NewBall.transform.Find("TwoFire").GetComponent<ParticleSystem>().startColor = new Color(0.5686275f, 0.37254903f, 0.03137255f, 1);
                                break;
                            }
                    }
                    NewBall.transform.Find("TwoFire").gameObject.SetActive(true);
                }
                else if (GameManager.Instance.ParticalInt >= 3)
                {

                    if (SaveData.Instance.BallSprite.Contains("Rainbow") || GameManager.Instance.ReadBallList.Find(e => e.BallName == SaveData.Instance.BallSprite).YT == "Active")
                    {
                        NewBall.transform.Find("11").gameObject.SetActive(true);

                    }
                    else
                    {
                        NewBall.transform.Find(GameManager.Instance.SuperColor.ToString()).gameObject.SetActive(true);

                    }
                }
                SetEnable();
                OpenTrigger();
            }
            else if (GameManager.Instance.GameMode == "Special")
            {
                switch (GameManager.Instance.MissionNum)
                {
                    case 1:
                        OpenTrigger();
                        break;
                    case 2:
                        NewBall.GetComponent<CircleCollider2D>().isTrigger = true;
                        NewBall.GetComponent<BallController>().HaveShot = true;
                        StartCoroutine(IeCreate());
                        break;
                    case 3:
                        OpenTrigger();
                        break;
                    case 4:
                        NewBall.GetComponent<CircleCollider2D>().isTrigger = true;
                        NewBall.GetComponent<BallController>().HaveShot = true;
                        StartCoroutine(IeCreate());
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Spawns the next ball 0.1 s after a rapid-fire shot. CanCreate stays false during the wait,
    /// so a second call arriving within those 0.1 s ends at once without spawning.
    /// </summary>
    IEnumerator IeCreate()
    {
        if (CanCreate)
        {
            CanCreate = false;
            yield return new WaitForSeconds(0.1f);
            CreateNewBall();
            CanCreate = true;
        }
    }

    /// <summary>
    /// Over the first 0.4 s of flight, shrinks the shadow to 0.4, raises it by 40 units and fades
    /// it out. After that, each frame keeps its x under the current NewBall. The loop never ends by
    /// itself; CloseShadowPos stops it by name.
    /// </summary>
    private IEnumerator SetShadowPos()
    {
        BallShadow.transform.DOScale(new Vector3(0.4f, 0.4f), 0.4f).SetEase(Ease.InSine);
        BallShadow.transform.DOLocalMoveY(BallShadow.transform.localPosition.y + 40, 0.4f).SetEase(Ease.InSine);
        BallShadow.transform.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 0f), 0.3f).SetEase(Ease.InSine);
        while (true)
        {
            // The Unity null check skips frames in which NewBall refers to a destroyed object.
            if (NewBall)
            {
                BallShadow.transform.localPosition = new Vector3(NewBall.transform.localPosition.x, BallShadow.transform.localPosition.y);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Kills the shadow's tweens and puts it back at its start height under the current ball, at
    /// full size and opaque white. Then stops the tracking coroutine. CreateNewBall calls this for
    /// each new ball, so NewBall must already be assigned.
    /// </summary>
    public void CloseShadowPos()
    {
        BallShadow.transform.DOKill();
        BallShadow.transform.localPosition = new Vector3(NewBall.transform.localPosition.x, ShadowInitPos.y);
        BallShadow.transform.localScale = Vector3.one;
        BallShadow.transform.GetComponent<Image>().color = Color.white;
        StopCoroutine("SetShadowPos");
    }

    /// <summary>
    /// Makes both rims and both net boxes solid again, undoing OpenTrigger.
    /// </summary>
    public void RecoverCol()
    {
        LeftKuang.GetComponent<CircleCollider2D>().isTrigger = false;
        RightKuang.GetComponent<CircleCollider2D>().isTrigger = false;
        LanWang1.GetComponent<BoxCollider2D>().isTrigger = false;
        LanWang2.GetComponent<BoxCollider2D>().isTrigger = false;
    }

    /// <summary>
    /// Turns both rim circles and both net boxes into triggers. It is called right after a launch
    /// in Normal, Story and Special missions 1 and 3.
    /// </summary>
    public void OpenTrigger()
    {
        LeftKuang.GetComponent<CircleCollider2D>().isTrigger = true;
        RightKuang.GetComponent<CircleCollider2D>().isTrigger = true;
        LanWang1.GetComponent<BoxCollider2D>().isTrigger = true;
        LanWang2.GetComponent<BoxCollider2D>().isTrigger = true;
    }

    /// <summary>
    /// Moves the ball under this view, directly after the shadow in sibling order, so that UI
    /// drawing renders the ball over its shadow.
    /// </summary>
    public void Set3Bili()
    {
        NewBall.transform.SetParent(transform);
        NewBall.transform.SetSiblingIndex(BallShadow.transform.GetSiblingIndex() + 1);
    }

    /// <summary>
    /// Refreshes the score and shifts the score group left by 25 units for each character, plus one
    /// extra step, so it stays centred as digits are added. Example: score 123 has 3 characters, so
    /// x = (3 + 1) * -25 = -100, at height Topy.
    /// </summary>
    public void ShowScore()
    {
        text_Score.text = GameManager.Instance.Score.ToString();
        scoreLength = text_Score.text.Length;
        text_ScoreShadow.text = text_Score.text;
        TopMoveObj.transform.localPosition = new Vector3((scoreLength + 1) * -25, Topy);
    }


    /// <summary>
    /// Current Special-mode mission record, set by Initial from ReadMissionList[LevelSelect - 1].
    /// XZ is its goal. Time is read as seconds in missions 2 and 4 and as the ball allowance in
    /// mission 3.
    /// </summary>
    private Mission m;

    /// <summary>
    /// Updates the Special HUD and decides the result. Mission 1 completes when KongNum equals the
    /// goal, and missions 2 and 4 when Score reaches XZ. Mission 3 completes when Score reaches XZ
    /// with SBallNum still within m.Time, and fails once SBallNum exceeds m.Time. Does nothing
    /// while another panel is open, and needs m to have been set by Initial.
    /// </summary>
    public void ShowSpecialScore()
    {
        if (GameManager.Instance.AnotherPanel)
        {
            return;
        }
        // SScoreXz mirrors the goal, so the shown denominator always follows the current mission.
        if (GameManager.Instance.SScoreXz != m.XZ)
        {
            GameManager.Instance.SScoreXz = m.XZ;
        }
        switch (GameManager.Instance.MissionNum)
        {
            case 1:
                text_GoalNum.text = GameManager.Instance.KongNum.ToString() + "/" + GameManager.Instance.SScoreXz;
                text_GoalNumShadow.text = text_GoalNum.text;
                if (GameManager.Instance.KongNum == GameManager.Instance.SScoreXz)
                {
                    ShowCompleteTip();
                }
                break;
            case 2:
                text_GoalNum.text = GameManager.Instance.Score.ToString() + "/" + GameManager.Instance.SScoreXz;
                text_GoalNumShadow.text = text_GoalNum.text;
                if (GameManager.Instance.Score >= m.XZ)
                {
                    ShowCompleteTip();
                }
                break;
            case 3:
                text_GoalNum.text = GameManager.Instance.Score.ToString() + "/" + GameManager.Instance.SScoreXz;
                text_GoalNumShadow.text = text_GoalNum.text;
                text_BallNum.text = GameManager.Instance.SBallNum.ToString() + "/" + m.Time;
                text_BallNumShadow.text = text_BallNum.text;
                // Example for mission 3 with XZ 5 and Time 3: a score of 5 on ball 3 completes the
                // mission, while reaching ball 4 fails it whatever the score.
                if (GameManager.Instance.Score >= m.XZ && GameManager.Instance.SBallNum <= m.Time)
                {
                    ShowCompleteTip();
                }
                if (GameManager.Instance.SBallNum > m.Time)
                {
                    SpecialGameOver();
                }
                break;
            case 4:
                text_GoalNum.text = GameManager.Instance.Score.ToString() + "/" + GameManager.Instance.SScoreXz;
                text_GoalNumShadow.text = text_GoalNum.text;
                if (GameManager.Instance.Score >= m.XZ)
                {
                    ShowCompleteTip();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reopens the HUD after the diamond panel. Hides the panel, shows the score group, shows the
    /// timer in Time mode, and in Story mode shows the story view while chapters remain.
    /// </summary>
    public void ClickOpenShow1()
    {
        DiamondObj.SetActive(false);
        TopMoveObj.SetActive(true);
        if (GameManager.Instance.GameMode == "Time")
        {
            TimeTime.SetActive(true);
            Debug.LogError("asada");
        }
        else if (GameManager.Instance.GameMode == "Story" && SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
        {
            MonoSingleton<UIManager>.Instance.ShowUI("StoryView");
            MonoSingleton<UIManager>.Instance.GetUI<UIStoryView>().ShowContent();
        }
    }

    /// <summary>
    /// Same as ClickOpenShow1, but leaves the diamond panel and the story view untouched.
    /// </summary>
    public void ClickOpenShow()
    {
        TopMoveObj.SetActive(true);
        if (GameManager.Instance.GameMode == "Time")
        {
            TimeTime.SetActive(true);
            Debug.LogError("asada");
        }
    }

    /// <summary>
    /// Shrinks the launched ball to 0.7 over 0.7 s with an accelerating ease.
    /// </summary>
    private void ChangeScale(GameObject go)
    {
        go.transform.DOScale(new Vector3(0.7f, 0.7f), 0.7f).SetEase(Ease.InQuad);
    }

    /// <summary>
    /// Spawns the next ball from the template matching the saved ball name, places it, tags it for
    /// the mode and resets the shadow. It ends by setting CanClick to true, which is what lets
    /// Update accept the next swipe.
    /// </summary>
    public void CreateNewBall()
    {
        GameObject go;
        if (SaveData.Instance.BallSprite == "Pig")
        {
            go = Pig;
        }
        else if (SaveData.Instance.BallSprite == "GuaiShou")
        {
            go = GuaiShou;
        }
        else if (SaveData.Instance.BallSprite == "Clock")
        {
            go = Clock;
        }
        else if (SaveData.Instance.BallSprite == "HuaJi")
        {
            go = HuaJi;
        }
        else if (SaveData.Instance.BallSprite == "Robot")
        {
            go = Robot;
        }
        else if (SaveData.Instance.BallSprite == "FengShan")
        {
            go = FengShan;
        }
        else if (SaveData.Instance.BallSprite == "FeiDie")
        {
            go = FeiDie;
        }
        else if (SaveData.Instance.BallSprite == "HaHa")
        {
            go = HaHa;
        }
        else
        {
            go = Ball;
        }
        NewBall = GameManager.InstantiateGameObject(gameObject, go);
        NewBall.layer = 9;
        if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
        {
            // With ParticalInt 3 or more, balls whose YT is not "Active" get their SuperBall
            // sprite variant.
            if (GameManager.Instance.ParticalInt >= 3)
            {
                if (GameManager.Instance.ReadBallList.Find(e => e.BallName == SaveData.Instance.BallSprite).YT != "Active")
                {
                    NewBall.transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Prefabs/SuperBall/" + SaveData.Instance.BallSprite);
                }
            }
        }

        NewBall.SetActive(true);

        // From a score of 5 in Normal mode, the ball spawns at a random x between minRandom.x and
        // maxRandom.x, at the Random marker's height. Below 5, and in the other modes, it takes
        // the template's position.
        if (GameManager.Instance.Score >= 5 && GameManager.Instance.GameMode == "Normal")
        {
            NewBall.transform.localPosition = new Vector3(UnityEngine.Random.Range(minRandom.x, maxRandom.x), minRandom.y, 0);
            // At scores that are multiples of 5, each spawn has a 50% chance to open the random
            // mission view. This happens at most once per run, because CanRand then stays true
            // until Initial. Example: at score 10 with Random.value 0.7 the view opens, and at
            // score 15 it no longer can.
            if (!CanRand)
            {

                if (GameManager.Instance.Score % 5 == 0)
                {

                    if (UnityEngine.Random.value > 0.5f)
                    {
                        MonoSingleton<UIManager>.Instance.ShowUI("RanMissionView");
                        CanRand = true;
                    }
                }
            }
        }
        else
        {
            NewBall.transform.localPosition = go.transform.localPosition;
        }

        if (GameManager.Instance.GameMode == "Time")
        {
            //快速点击时保证同一个方法内指向同一个球
            NewBall.name = NowNumber.ToString();
            // Each Time-mode ball gets a rising number as its name and RightBall, starting from 1
            // after Initial, so overlapping balls can be told apart.
            NewBall.GetComponent<BallController>().RightBall = NowNumber;
            NowNumber++;
        }
        else if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
        {
            // Normal and Story re-show the frame effect for ParticalInt 3 or more, and swap back
            // to the regular lower wall if the alternate one is on.
            if (GameManager.Instance.ParticalInt >= 3)
            {
                KuangEffect.SetActive(true);
            }
            if (DownWall2.activeSelf)
            {
                DownWall.SetActive(true);
                DownWall2.SetActive(false);
            }
        }
        // CloseShadowPos and Set3Bili both act on NewBall, so they must run after the new ball has
        // been assigned.
        CloseShadowPos();
        Set3Bili();
        GameManager.Instance.CanClick = true;
    }

    /// <summary>
    /// Shows the floating +EveryAdd text. Normal, Story and Special mission 3 reuse the single text
    /// object and snap it back to its start for each score. Time mode and Special missions 2 and 4
    /// clone a text for each score and destroy it when its 1 s rise ends, so quick scores float
    /// side by side.
    /// </summary>
    public void ShowEveryAdd()
    {
        if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
        {
            text_EveryAdd.color = AddColor;
            if (text_EveryAdd.transform.localPosition != ShowAddLocalPos)
            {
                text_EveryAdd.transform.localPosition = ShowAddLocalPos;
            }
            text_EveryAdd.text = "+" + GameManager.Instance.EveryAdd;
            text_EveryAdd.DOFade(0, 1);
            text_EveryAdd.transform.DOLocalMoveY(ShowAddLocalPos.y + 60, 1);         
        }
        else if (GameManager.Instance.GameMode == "Time")
        {
            GameObject go = GameManager.InstantiateGameObject(text_EveryAdd.transform.parent.gameObject, text_EveryAdd.gameObject);
            if (go.transform.parent != text_EveryAdd.transform.parent)
            {
                go.transform.SetParent(text_EveryAdd.transform.parent);
            }
            if (go.transform.localPosition != ShowAddLocalPos)
            {
                go.transform.localPosition = ShowAddLocalPos;
            }
            Text text = go.GetComponent<Text>();
            text.color = AddColor;
            text.text = "+" + GameManager.Instance.EveryAdd;
            text.DOFade(0, 1);
            go.transform.DOLocalMoveY(ShowAddLocalPos.y + 60, 1).OnComplete(() =>
            {
                Destroy(go);
            });
        }
        else if (GameManager.Instance.GameMode == "Special")
        {
            switch (GameManager.Instance.MissionNum)
            {
                case 1:
                    break;
                case 2:
                    GameObject go = GameManager.InstantiateGameObject(text_EveryAdd.transform.parent.gameObject, text_EveryAdd.gameObject);
                    if (go.transform.parent != text_EveryAdd.transform.parent)
                    {
                        go.transform.SetParent(text_EveryAdd.transform.parent);
                    }
                    if (go.transform.localPosition != ShowAddLocalPos)
                    {
                        go.transform.localPosition = ShowAddLocalPos;
                    }
                    Text text = go.GetComponent<Text>();
                    text.color = AddColor;
                    text.text = "+" + GameManager.Instance.EveryAdd;
                    text.DOFade(0, 1);
                    go.transform.DOLocalMoveY(ShowAddLocalPos.y + 60, 1).OnComplete(() =>
                    {
                        Destroy(go);
                    });
                    break;
                case 3:
                    text_EveryAdd.color = AddColor;
                    if (text_EveryAdd.transform.localPosition != ShowAddLocalPos)
                    {
                        text_EveryAdd.transform.localPosition = ShowAddLocalPos;
                    }
                    text_EveryAdd.text = "+" + GameManager.Instance.EveryAdd;
                    text_EveryAdd.DOFade(0, 1);
                    text_EveryAdd.transform.DOLocalMoveY(ShowAddLocalPos.y + 60, 1);
                    break;
                case 4:
                    GameObject go1 = GameManager.InstantiateGameObject(text_EveryAdd.transform.parent.gameObject, text_EveryAdd.gameObject);
                    if (go1.transform.parent != text_EveryAdd.transform.parent)
                    {
                        go1.transform.SetParent(text_EveryAdd.transform.parent);
                    }
                    if (go1.transform.localPosition != ShowAddLocalPos)
                    {
                        go1.transform.localPosition = ShowAddLocalPos;
                    }
                    Text text1 = go1.GetComponent<Text>();
                    text1.color = AddColor;
                    text1.text = "+" + GameManager.Instance.EveryAdd;
                    text1.DOFade(0, 1);
                    go1.transform.DOLocalMoveY(ShowAddLocalPos.y + 60, 1).OnComplete(() =>
                    {
                        Destroy(go1);
                    });
                    break;
                default:
                    break;
            }
        }
        
        // An EveryAdd of 2 triggers the ring burst and the score pulse. In Normal mode each score
        // also has a 10% chance (Random.value above 0.9) to spawn a bonus diamond.
        if (GameManager.Instance.EveryAdd == 2)
        {
            RingChange();
        }   

        if (GameManager.Instance.GameMode == "Normal" && UnityEngine.Random.value > 0.9f)
        {
            DiamondEffect();
        }

        if (GameManager.Instance.EveryAdd == 2)
        {
            TopChange();
        }
    }
    
    /// <summary>
    /// Resets run state shared through GameManager: score, counters, click and move flags, ball
    /// numbering and the mode's HUD. Special mode loads its mission record before ShowSpecialScore
    /// reads it. Story resets the chapter counters and refreshes the story text. Called from Start
    /// and, after a delay, from InitialGameView.
    /// </summary>
    public void Initial()
    {
        DeadTime = 0;
        GameManager.Instance.ReviveTime = 0;
        GameManager.Instance.Score = 0;
        GameManager.Instance.EveryAdd = 0;
        GameManager.Instance.KongNum = 0;
        // SBallNum starts at 1, so mission 3 counts the first ball as ball 1 of its allowance.
        GameManager.Instance.SBallNum = 1;
        GameManager.Instance.TimeStartTime = false;
        GameManager.Instance.CanClick = true;
        Topy = -70;
        NowNumber = 1;
        GameManager.Instance.nowWhitchBall = 1;
        CanRand = false;

        CanControllWang = true;

        if (GameManager.Instance.GameMode == "Normal")
        {
            Topy = -70;
            NormalAddTime = 0f;
            if (DownWall2.activeSelf)
            {
                DownWall.SetActive(true);
                DownWall2.SetActive(false);
            }
        }
        else if (GameManager.Instance.GameMode == "Time")
        {
            Topy = -70;
            text_TimeTime.text = totalTime.ToString() + ":00";
            GameManager.Instance.TimeGoal = 0;
        }
        else if (GameManager.Instance.GameMode == "Special")
        {
            // LevelSelect is 1-based: level 1 reads index 0.
            m = GameManager.Instance.ReadMissionList[GameManager.Instance.LevelSelect - 1];
            switch (GameManager.Instance.MissionNum)
            {
                case 1:
                    GoalNumAn.SetActive(true);
                    ShowSpecialScore();
                    break;
                case 2:
                    TimeBanAn.SetActive(true);
                    GoalNumAn.SetActive(true);
                    text_TimeBan.text = m.Time.ToString() + ":00";
                    ShowSpecialScore();
                    break;
                case 3:
                    GoalNumAn.SetActive(true);
                    BallNumAn.SetActive(true);
                    ShowSpecialScore();
                    break;
                case 4:
                    TimeBanAn.SetActive(true);
                    GoalNumAn.SetActive(true);
                    text_TimeBan.text = m.Time.ToString() + ":00";
                    ShowSpecialScore();
                    break;
                default:
                    break;
            }
            SpecialObj.SetActive(true);
        }
        else if (GameManager.Instance.GameMode == "Story")
        {
            Topy = -70;
            NormalAddTime = 0f;
            if (DownWall2.activeSelf)
            {
                DownWall.SetActive(true);
                DownWall2.SetActive(false);
            }
            InitStoryModel();
            ShowStoryText();
        }
        GameManager.Instance.CanMove = false;
        GameManager.Instance.MoveNum = 0;
        KuangObj.transform.localPosition = KuangInitPos;
        KuangBgObj.transform.localPosition = KuangBgInitPos;
        // Frame skins "1" to "5" each map to a text colour. Any other value keeps the previous
        // AddColor, which is transparent black before its first assignment.
        if (SaveData.Instance.KuangSprite == "1")
        {
            AddColor = Color.black;
        }
        else if (SaveData.Instance.KuangSprite == "2")
        {
            AddColor = Color.white;
        }
        else if (SaveData.Instance.KuangSprite == "3")
        {
            AddColor = Color.red;
        }
        else if (SaveData.Instance.KuangSprite == "4")
        {
            AddColor = Color.white;
        }
        else if (SaveData.Instance.KuangSprite == "5")
        {
            AddColor = Color.black;
        }
        timeCha = 0d;

        ShowScore();
        // The pulse and background-effect gates are reopened, and any state remembered by
        // SetBallKuang is dropped, so a new run starts clean.
        CanChangeTop = true;
        CanOpenKuangEffect = false;
        CanSetWallOn = false;
        CanShowBgEffect = true;
        if (KuangEffect.activeSelf)
        {
            KuangEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Time-mode countdown of totalTime seconds, updated every frame. It shows seconds and
    /// hundredths counting down and ends the run at zero. It also steps GameManager's movement
    /// flags: CanMove turns on at 5 s, MoveNum becomes 1 between 10 and 15 s and 2 between 15 and
    /// 20 s.
    /// </summary>
    IEnumerator ReduceTimeTime()
    {
        second = 0;
        millsecond = 0;
        GameManager.Instance.TimeStartTime = true;
        while (true)
        {
            timeCha += Time.deltaTime;
            if (timeCha < totalTime)
            {
                // Example: with totalTime 20 and 3.25 s elapsed, second = 20 - 3 - 1 = 16 and
                // millsecond = 99 - 25 = 74. The D2 format shows this as 16:74.
                second = totalTime - (int)(timeCha % 3600 % 60) - 1;
                millsecond = 99 - (int)((timeCha - (int)timeCha) * 100);
                text_TimeTime.text = string.Format("{0:D2}:{1:D2}", second, millsecond);
            }
            else
            {
                text_TimeTime.text = "00:00";
                StopCoroutine("ReduceTimeTime");
                TimeTimeGameOver();
                break;
            }

            if (timeCha >= 5f && !GameManager.Instance.CanMove)
            {
                GameManager.Instance.MoveNum = 0;
                GameManager.Instance.CanMove = true;
            }
            if (timeCha > 10f && timeCha < 15f && GameManager.Instance.MoveNum != 1)
            {
                GameManager.Instance.MoveNum = 1;
            }
            if (timeCha > 15f && timeCha < 20f && GameManager.Instance.MoveNum != 2)
            {
                GameManager.Instance.MoveNum = 2;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Stores the run's score as the last Time score and raises the best score if it was beaten.
    /// Hides the HUD and opens the results view; AnotherPanel then blocks swipes until
    /// InitialGameView clears it.
    /// </summary>
    private void TimeTimeGameOver()
    {
        SaveData.Instance.LastTimeScore = GameManager.Instance.Score;
        if (SaveData.Instance.LastTimeScore > SaveData.Instance.TimeScore)
        {
            SaveData.Instance.TimeScore = SaveData.Instance.LastTimeScore;
        }
        TopMoveObj.SetActive(false);
        if (GameManager.Instance.GameMode == "Time")
        {
            TimeTime.SetActive(false);
        }
        MonoSingleton<UIManager>.Instance.ShowUI("BalanceView");
        GameManager.Instance.AnotherPanel = true;
    }

    /// <summary>
    /// Hides the HUD parts that Initial showed for the current mission, then shows the fail tip.
    /// Reached when the special countdown runs out and when mission 3 exceeds its ball allowance.
    /// </summary>
    public void SpecialGameOver()
    {
        switch (GameManager.Instance.MissionNum)
        {
            case 1:
                GoalNumAn.SetActive(false);
                ShowFailTip();
                break;
            case 2:
                GoalNumAn.SetActive(false);
                TimeBanAn.SetActive(false);
                ShowFailTip();
                break;
            case 3:
                GoalNumAn.SetActive(false);
                BallNumAn.SetActive(false);
                ShowFailTip();
                break;
            case 4:
                GoalNumAn.SetActive(false);
                TimeBanAn.SetActive(false);
                ShowFailTip();
                break;
            default:
                break;
        }
        SpecialObj.SetActive(false);
    }

    /// <summary>
    /// Ends a Normal or Story run. Closes an open random mission view that cannot yet be exited,
    /// saves the last and best Normal scores, switches frame and net to Image rendering and shows
    /// the results.
    /// </summary>
    public void NormalTimeGameOver()
    {
        DeadTime++;
        if (DeadTime >= 1)
        {
            if (MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>() && !MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().CanExit)
            {
                MonoSingleton<UIManager>.Instance.RemoveUI("RanMissionView");
                GameManager.Instance.OpenRanMission = false;
            }
            SaveData.Instance.LastNormalScore = GameManager.Instance.Score;
            if (SaveData.Instance.LastNormalScore > SaveData.Instance.NormalScore)
            {
                SaveData.Instance.NormalScore = SaveData.Instance.LastNormalScore;
            }
            TopMoveObj.SetActive(false);
            SetBallKuang1();
            MonoSingleton<UIManager>.Instance.ShowUI("BalanceView");
            GameManager.Instance.AnotherPanel = true;

        }
        else
        {
            Wrong.SetActive(true);
            if (Wrong.GetComponent<Image>().color != Color.white)
            {
                Wrong.GetComponent<Image>().color = Color.white;
            }
            Wrong.GetComponent<Image>().DOColor(Color.clear, 0.5f).SetEase(Ease.InExpo).OnComplete(() =>
            {
                Wrong.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Waits the given seconds, then clears AnotherPanel and runs Initial, which reopens input for
    /// a fresh run.
    /// </summary>
    IEnumerator WaitToTimeRecover(float time)
    {
        yield return new WaitForSeconds(time);
        GameManager.Instance.AnotherPanel = false;
        Initial();
    }

    public void InitialGameView(float time)
    {
        StartCoroutine(WaitToTimeRecover(time));
    }

    private void Stop()
    {
        OnClickStop();
    }

    private void Complete()
    {
        OnClickComplete();
    }

    private void Fail()
    {
        OnClickFail();
    }

    private void Retry()
    {
        OnClickRetry();
    }

    /// <summary>
    /// Clones the ring and ring line at their current places and copies their scales while they are
    /// still under the original parents. Then moves the clones under this view and hands them to
    /// SetRingEffect.
    /// </summary>
    public void RingChange()
    {
        GameObject go = Instantiate(Ring, Ring.transform.position, Quaternion.identity);
        GameObject go1 = Instantiate(RingLine, RingLine.transform.position, RingLine.transform.rotation);
        go.transform.SetParent(Ring.transform.parent);
        go1.transform.SetParent(RingLine.transform.parent);
        go.transform.localScale = Ring.transform.localScale;
        go1.transform.localScale = RingLine.transform.localScale;
        go.transform.SetParent(transform);
        go1.transform.SetParent(transform);

        go.SetActive(true);
        go1.SetActive(true);
        StartCoroutine(SetRingEffect(go, go1));
    }

    /// <summary>
    /// Frame skins "1" and "3" get black rings. The ring widens to 1.7 on x in 0.4 s and is
    /// destroyed then. The line and its children fade over 0.6 s, after which the line is
    /// destroyed. All tweens start on the first frame; the coroutine then yields once and ends.
    /// </summary>
    IEnumerator SetRingEffect(GameObject go, GameObject go1)
    {
        if (SaveData.Instance.KuangSprite == "1" || SaveData.Instance.KuangSprite == "3")
        {
            go.GetComponent<Image>().color = Color.black;
            go1.GetComponent<Image>().color = Color.black;
            for (int i = 0; i < go1.transform.childCount; i++)
            {
                go1.transform.GetChild(i).GetComponent<Image>().color = Color.black;
            }
        }
        go.transform.localScale = Vector3.one;
        go.transform.DOScale(new Vector3(1.7f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            Destroy(go);
        });
        go1.transform.GetComponent<Image>().DOFade(0f, 0.6f).OnComplete(() =>
        {
            Destroy(go1);
        });
        for (int i = 0; i < go1.transform.childCount; i++)
        {
            go1.transform.GetChild(i).GetComponent<Image>().DOFade(0f, 0.6f);
        }
        go.transform.GetComponent<Image>().DOFade(0f, 0.6f);
        yield return null;
    }

    /// <summary>
    /// Shows the saved StarNum count.
    /// </summary>
    public void ShowDiamondText()
    {
        DiamondText.GetComponent<Text>().text = SaveData.Instance.StarNum.ToString();
    }

    /// <summary>
    /// Gate for ChangeDiamondScale, reopened only when the count text's shrink-back finishes.
    /// </summary>
    bool canChange;
    /// <summary>
    /// Record whether SetBallKuang turned off the frame effect or swapped the lower walls, so
    /// CancelBallKuang restores exactly that. Initial clears both.
    /// </summary>
    private bool CanOpenKuangEffect;
    private bool CanSetWallOn;
    /// <summary>
    /// Pops the diamond icon and its count to 1.5 and back over 0.4 s. The count text is refreshed
    /// at the peak, and calls made during the pop are ignored.
    /// </summary>
    public void ChangeDiamondScale()
    {
        if (!canChange)
        {
            canChange = true;
            Diamond.transform.DOScale(1.5f, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Diamond.transform.DOScale(1f, 0.2f).SetEase(Ease.InQuad);
            });
            DiamondText.transform.DOScale(1.5f, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                DiamondText.transform.DOScale(1f, 0.2f).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    canChange = false;
                });
                ShowDiamondText();
            });
        }
    }

    /// <summary>
    /// Spawns a bobbing bonus diamond while KuangBgObj has fewer than 3 children. It is offset from
    /// the template by a random x within half of KuangWidth either side and raised by 0 to 80
    /// units; KuangWidth 200, for example, allows x offsets from -100 to 100. It bobs 10 units up
    /// and back every 0.5 s without end and gets a DiamondFlyTwo component.
    /// </summary>
    public void DiamondEffect()
    {
        if (KuangBgObj.transform.childCount < 3)
        {
            GameObject go = GameManager.InstantiateGameObject(Diamond.transform.parent.gameObject, Diamond);
            go.transform.localPosition = Diamond.transform.localPosition - new Vector3(UnityEngine.Random.Range(-KuangWidth / 2f, KuangWidth / 2f), UnityEngine.Random.Range(-80, 0));
            go.transform.DOLocalMoveY(go.transform.localPosition.y + 10, 0.5f).SetLoops(-1, LoopType.Yoyo);
            go.name = "Diamond";
            go.SetActive(true);
            go.AddComponent<DiamondFlyTwo>();
        }
    }

    /// <summary>
    /// Puts the current ball back at the default template's position, kills the shadow's tweens and
    /// resets its place, size and colour.
    /// </summary>
    public void RecoverBallPos()
    {
        NewBall.transform.localPosition = Ball.transform.localPosition;
        BallShadow.transform.DOKill();
        BallShadow.transform.localPosition = ShadowInitPos;
        BallShadow.transform.localScale = Vector3.one;
        BallShadow.transform.GetComponent<Image>().color = Color.white;
    }
    

    #region 特效球

    /// <summary>
    /// Countdown for Special missions 2 and 4, lasting m.Time seconds. It keeps its own local
    /// counters, so it runs apart from the Time-mode timer. CanMove turns on after 1 s. Reaching
    /// zero fails the mission, and ShowCompleteTip stops it by name on success.
    /// </summary>
    IEnumerator SpecialReduceTimeTime()
    {
        int Ssecond = 0;
        int Smillsecond = 0;
        double StimeCha = 0;
        int StotalTime = m.Time;
        GameManager.Instance.TimeStartTime = true;
        while (true)
        {
            StimeCha += Time.deltaTime;
            if (StimeCha < StotalTime)
            {
                // Example: with m.Time 30 and 12.5 s elapsed, Ssecond = 30 - 12 - 1 = 17 and
                // Smillsecond = 99 - 50 = 49, shown as 17:49. The clamp keeps the shown seconds
                // from going below zero.
                Ssecond = StotalTime - (int)(StimeCha % 3600 % 60) - 1;
                Smillsecond = 99 - (int)((StimeCha - (int)StimeCha) * 100);
                if (Ssecond<0)
                {
                    Ssecond = 0;
                }
                text_TimeBan.text = string.Format("{0:D2}:{1:D2}", Ssecond, Smillsecond);
            }
            else
            {
                text_TimeBan.text = "00:00";
                StopCoroutine("SpecialReduceTimeTime");
                SpecialGameOver();
                break;
            }

            if (StimeCha >= 1f && !GameManager.Instance.CanMove)
            {
                GameManager.Instance.CanMove = true;
                GameManager.Instance.MoveNum = 0;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Marks the Special mission as won, and AnotherPanel blocks swipes. A level not yet saved as
    /// "Complete" opens the daily mission view, while a replayed one shows the confetti tip.
    /// Missions 2 and 4 also stop their countdown so it cannot fail the mission afterwards.
    /// </summary>
    public void ShowCompleteTip()
    {
        GameManager.Instance.AnotherPanel = true;
        if (SaveData.Instance.MissionStatus[GameManager.Instance.LevelSelect - 1] != "Complete")
        {
            MonoSingleton<UIManager>.Instance.ShowUI("DailyMissionView");
        }
        else
        {
            CompleteTips.SetActive(true);
            CompleteTips.transform.Find("Confetti").GetComponent<ParticleSystem>().Play();
        }
        if (GameManager.Instance.MissionNum == 2 || GameManager.Instance.MissionNum == 4)
        {
            StopCoroutine("SpecialReduceTimeTime");
            Debug.LogError("123123123");
        }
    }

    /// <summary>
    /// Shows the fail tip and logs a mission-over event both to GameManager and to the analytics
    /// service. Shows an interstitial ad unless the player has NoAds.
    /// </summary>
    public void ShowFailTip()
    {
        GameManager.Instance.AnotherPanel = true;
        FailTips.SetActive(true);
        GameManager.Instance.logMissionGameOver(1);
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("MissionGameOver", "1");
        AppsFlyer.trackRichEvent("MissionGameOver", eventValue);
        if (!SaveData.Instance.NoAds)
        {
            GameManager.Instance.ShowInisAd();
        }
    }

    #endregion

    #region 故事模式
    /// <summary>
    /// Slides the story dialog in from 2000 units left of its rest position over 0.5 s with an
    /// overshoot ease. cha "m" shows the male character and any other value the female; emoji 2
    /// adds the matching emoji. All four are hidden first, so only one character is ever visible.
    /// </summary>
    public void ShowStoryObj(string cha, int emoji)
    {
        StoryObj.transform.localPosition = StoryObjVector - new Vector3(2000, 0, 0);
        if (MaleEmoji.activeSelf)
        {
            MaleEmoji.SetActive(false);
        }
        if (FamaleEmoji.activeSelf)
        {
            FamaleEmoji.SetActive(false);
        }
        if (Male.activeSelf)
        {
            Male.SetActive(false);
        }
        if (Famale.activeSelf)
        {
            Famale.SetActive(false);
        }
        if (cha == "m")
        {
            Male.SetActive(true);
            if (emoji == 2)
            {
                MaleEmoji.SetActive(true);
            }
        }
        else
        {
            Famale.SetActive(true);
            if (emoji == 2)
            {
                FamaleEmoji.SetActive(true);
            }
        }
        DiamondObj.SetActive(false);
        ShowStoryText();
        StoryObj.SetActive(true);
        StoryObj.transform.DOLocalMoveX(StoryObjVector.x, 0.5f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Handles a completed story chapter. Hides ball, frame and net through SetBallKuang, stops the
    /// frame movement, puts frame and board back at their start, moves the dialog to x = -2000 in
    /// 0.2 s and plays confetti.
    /// </summary>
    public void ShowStoryComplete()
    {
        SetBallKuang();
        GameManager.Instance.CanMove = false;
        GameManager.Instance.MoveNum = 0;
        KuangObj.transform.localPosition = KuangInitPos;
        KuangBgObj.transform.localPosition = KuangBgInitPos;
        StoryObj.transform.DOLocalMoveX(-2000, 0.2f);
        CompleteTips.SetActive(true);
        ShowConfetti();
    }

    /// <summary>
    /// Plays a fresh copy of the Confetti particle system, so repeated completions do not restart
    /// one that is still running. The copy is destroyed after 5 s.
    /// </summary>
    void ShowConfetti()
    {
        GameObject gg;
        var go = CompleteTips.transform.Find("Confetti").gameObject;
        gg = GameObject.Instantiate(go, CompleteTips.transform.Find("Confetti").transform.localPosition, Quaternion.identity);
        gg.transform.SetParent(go.transform.parent);
        gg.transform.localPosition = go.transform.localPosition;
        gg.transform.localScale = go.transform.localScale;
        gg.gameObject.SetActive(true);
        gg.GetComponent<ParticleSystem>().Play();
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.pop);
        StartCoroutine(WaitToDes(gg));
    }

    IEnumerator WaitToDes(GameObject gg)
    {
        yield return new WaitForSeconds(5f);
        Destroy(gg);
    }

    /// <summary>
    /// After 0.5 s, asks the story view for its next content while chapters remain.
    /// </summary>
    public void IeWaitToLetBallDown()
    {
        StartCoroutine(WaitToLetBallDown());
    }
    IEnumerator WaitToLetBallDown()
    {
        yield return new WaitForSeconds(0.5f);
        if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIStoryView>().ShowContent();
        }
    }

    /// <summary>
    /// Subtracting a negative offset places the dialog 2000 units to the right of its rest
    /// position; a rest x of 0 becomes 2000.
    /// </summary>
    public void SetStoryObjPos()
    {
         StoryObj.transform.localPosition = StoryObjVector - new Vector3(-2000, 0, 0); 
    }

    /// <summary>
    /// Same placement as SetStoryObjPos, and also shows the diamond panel.
    /// </summary>
    public void SetStoryObjPos2()
    {
        DiamondObj.SetActive(true);
        StoryObj.transform.localPosition = StoryObjVector - new Vector3(-2000, 0, 0);
    }
    #endregion


    #region 王
    /// <summary>
    /// Plays the net flipbook once; requests made while it plays are ignored.
    /// </summary>
    public void ControllWang()
    {
        if (CanControllWang)
        {
            CanControllWang = false;
            StartCoroutine(SetWangChange());
        }
    }

    /// <summary>
    /// Normal and Story animate the SpriteRenderer at 0.02 s per frame, and the other modes animate
    /// the Image at 0.05 s. Both end on frame 0 and reopen the gate. Example: 10 frames take about
    /// 0.2 s in Normal.
    /// </summary>
    IEnumerator SetWangChange()
    {
        if (GameManager.Instance.GameMode == "Story" || GameManager.Instance.GameMode == "Normal")
        {
            for (int i = 0; i < WangSprite.Length; i++)
            {
                Wang.GetComponent<SpriteRenderer>().sprite = WangSprite[i];
                yield return new WaitForSeconds(0.02f);
            }
            Wang.GetComponent<SpriteRenderer>().sprite = WangSprite[0];
            CanControllWang = true;
        }
        else
        {
            for (int i = 0; i < WangSprite.Length; i++)
            {
                Wang.GetComponent<Image>().sprite = WangSprite[i];
                yield return new WaitForSeconds(0.05f);
            }
            Wang.GetComponent<Image>().sprite = WangSprite[0];
            CanControllWang = true;
        }
    }
    #endregion

    #region 框边框
    /// <summary>
    ///  【优化】控制框框和镶边是否禁用
    /// </summary>
    public void SetEnable()
    {
        // Sorting order 2 pairs with CancelEnable's 9. This runs after each launch in Normal and
        // Story.
        Kuang.GetComponent<SpriteRenderer>().sortingOrder = 2;
        Wang.GetComponent<SpriteRenderer>().sortingOrder = 2;
        KuangEffect.GetComponent<SpriteRenderer>().sortingOrder = 2;
        DownWall.SetActive(true);
        DownWall2.SetActive(false);
    }

    /// <summary>
    /// 回收的时候恢复ui组件
    /// </summary>
    public void CancelEnable()
    {
        // Swaps frame and net from Image to SpriteRenderer where the Image is on, raises their
        // sorting order to 9 and switches to the alternate lower wall. This undoes SetEnable and
        // SetBallKuang1.
        if (Kuang.GetComponent<Image>().enabled)
        {
            Kuang.GetComponent<Image>().enabled = false;
            Kuang.GetComponent<SpriteRenderer>().enabled = true;
        }

        if (Wang.GetComponent<Image>().enabled)
        {
            Wang.GetComponent<Image>().enabled = false;
            Wang.GetComponent<SpriteRenderer>().enabled = true;
        }
        Kuang.GetComponent<SpriteRenderer>().sortingOrder = 9;
        Wang.GetComponent<SpriteRenderer>().sortingOrder = 9;
        KuangEffect.GetComponent<SpriteRenderer>().sortingOrder = 9;
        DownWall2.SetActive(true);
        DownWall.SetActive(false);
    }

    /// <summary>
    /// 【优化】控制随机任务到来时的框的显示
    /// </summary>
    public void SetBallKuang()
    {
        // Hides ball, frame and net. Records whether the frame effect was on and whether the
        // alternate wall was active, so CancelBallKuang can restore exactly that state.
        NewBall.SetActive(false);
        Kuang.SetActive(false);
        Wang.SetActive(false);
        if (KuangEffect.activeSelf)
        {
            CanOpenKuangEffect = true;
            KuangEffect.SetActive(false);
        }
        if (DownWall2.activeSelf)
        {
            DownWall.SetActive(true);
            DownWall2.SetActive(false);
            CanSetWallOn = true;
        }
    }

    /// <summary>
    ///  清除框和王SpriteRenderer
    /// </summary>
    private void SetBallKuang1()
    {
        // Used at the end of a Normal run: hides the ball and moves frame and net rendering from
        // SpriteRenderer to Image.
        NewBall.SetActive(false);
        Kuang.GetComponent<SpriteRenderer>().enabled = false;
        Wang.GetComponent<SpriteRenderer>().enabled = false;
        Kuang.GetComponent<Image>().enabled = true;
        Wang.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// 被广告覆盖之后小球重现
    /// </summary>
    /// <param name="status"></param>
    public void SetBallStatus(bool status)
    {
        // Shows or hides ball and shadow together; the aim arrow is hidden either way.
        NewBall.SetActive(status);
        BallShadow.SetActive(status);
        if (Arraw.activeSelf)
        {
            Arraw.SetActive(false);
        }
    }
    
    /// <summary>
    /// 特效球依次增加时候将框清除
    /// </summary>
    public void CancelBallKuang1()
    {
        // Only re-shows the ball; frame and net keep their current state.
        NewBall.SetActive(true);
    }

    /// <summary>
    /// 【优化】与SetBallKuang相匹配
    /// </summary>
    public void CancelBallKuang()
    {
        // Re-shows what SetBallKuang hid and restores the remembered effect and wall state,
        // clearing each flag after use.
        NewBall.SetActive(true);
        Kuang.SetActive(true);
        Wang.SetActive(true);
        if (CanOpenKuangEffect)
        {
            KuangEffect.SetActive(true);
            CanOpenKuangEffect = false;
        }
        if (CanSetWallOn)
        {
            DownWall2.SetActive(true);
            DownWall.SetActive(false);
            CanSetWallOn = false;
        }
    }
    #endregion
    
    #region 六种背景特效

    /// <summary>
    ///  【优化】顶部特效
    /// </summary>
    private void TopChange()
    {
        // Pulses the score group to 1.5 in 0.3 s and back in 0.1 s. Further calls are ignored
        // until the pulse ends.
        if (CanChangeTop)
        {
            CanChangeTop = false;
            TopMoveObj.transform.DOScale(new Vector3(1.5f, 1.5f), 0.3f).OnComplete(() =>
            {
                TopMoveObj.transform.DOScale(Vector3.one, 0.1f).OnComplete(() =>
                {
                    CanChangeTop = true;
                });
            });
        }
    }

    /// <summary>
    /// Hides the frame effect. CreateNewBall turns it back on when ParticalInt is 3 or more.
    /// </summary>
    public void SetKuangEffectClose()
    {
        if (KuangEffect.activeSelf)
        {
            KuangEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Flashes a full-screen effect that fades out over 1 s, one flash at a time. ParticalInt below
    /// 4 uses BgEffect, otherwise BgEffect2.
    /// </summary>
    public void ShowBgEffect()
    {
        if (CanShowBgEffect)
        {
            CanShowBgEffect = false;
            if (GameManager.Instance.ParticalInt < 4)
            {
                BgEffect.GetComponent<Image>().color = Color.white;
                BgEffect.SetActive(true);
                BgEffect.GetComponent<Image>().DOFade(0, 1).OnComplete(() =>
                {
                    BgEffect.SetActive(false);
                    CanShowBgEffect = true;
                });
            }
            else if (GameManager.Instance.ParticalInt >= 4)
            {
                BgEffect2.GetComponent<Image>().color = Color.white;
                BgEffect2.SetActive(true);
                BgEffect2.GetComponent<Image>().DOFade(0, 1).OnComplete(() =>
                {
                    BgEffect2.SetActive(false);
                    CanShowBgEffect = true;
                });
            }
        }
    }
    #endregion

    #region 任务斗争
    /// <summary>
    /// Gate for the gift button shake, reopened when the shake ends.
    /// </summary>
    private bool canShake = true;

    /// <summary>
    /// Hides the daily mission bar and makes all its parts transparent. Only in Normal mode does it
    /// then show the current mission's type and progress and fade the parts in over 0.5 to 0.7 s,
    /// with the score text fading in last, after the fill. Other modes leave the bar hidden.
    /// </summary>
    public void ShowMissionSlider()
    {
        Color clearColor = new Color(1, 1, 1, 0);
        if (MissionSliderObj.activeSelf)
        {
            MissionSliderObj.SetActive(false);
        }
        MissionSlider.fillRect.GetComponent<Image>().color = clearColor;
        MissionSlider.transform.Find("Background").GetComponent<Image>().color = clearColor;
        text_MissionScore.color = clearColor;
        text_MissionTitle.color = clearColor;
        text_MissionTitleShadow.color = Color.clear;
        btn_Gift.GetComponent<Image>().color = clearColor;
        if (GameManager.Instance.GameMode == "Normal")
        {
            MissionSliderObj.SetActive(true);
            text_MissionTitle.text = dailyMissions[SaveData.Instance.MissionNum].Type;
            text_MissionTitleShadow.text = text_MissionTitle.text;
            ShowMissionText();
            text_MissionTitle.DOColor(Color.white, 0.5f);
            text_MissionTitleShadow.DOColor(new Color(0f / 255f, 0f / 255f, 0f / 255f, 220f / 255f), 0.5f);
            MissionSlider.fillRect.GetComponent<Image>().DOColor(Color.white, 0.6f).OnComplete(() =>
            {
                text_MissionScore.DOColor(Color.white, 0.3f);
            });
            MissionSlider.transform.Find("Background").GetComponent<Image>().DOColor(Color.white, 0.6f);
            btn_Gift.GetComponent<Image>().DOColor(Color.white, 0.7f);
        }
    }


    /// <summary>
    /// Shows progress on the current daily mission against its target Tj: the goal count for type
    /// "GOAL", the dunk count otherwise. Example: 7 of 10 gives a slider value of 0.7, which starts
    /// the gift button shake.
    /// </summary>
    private void ShowMissionText()
    {
        if (dailyMissions[SaveData.Instance.MissionNum].Type == "GOAL")
        {
            text_MissionScore.text = SaveData.Instance.TotalGoalNum + "/" + dailyMissions[SaveData.Instance.MissionNum].Tj;
            MissionSlider.value = (float)(SaveData.Instance.TotalGoalNum) / dailyMissions[SaveData.Instance.MissionNum].Tj;
            if (canShake)
            {
                if (MissionSlider.value >= 0.7f)
                {
                    canShake = false;
                    btn_Gift.transform.DOScale(1.2f, 0.3f).OnComplete(() =>
                    {
                        btn_Gift.transform.DOScale(1f, 0.15f).OnComplete(() =>
                        {
                            canShake = true;
                        });
                    });
                }
            }
        }
        else
        {
            text_MissionScore.text = SaveData.Instance.TotalDunkNum + "/" + dailyMissions[SaveData.Instance.MissionNum].Tj;
            MissionSlider.value = (float)(SaveData.Instance.TotalDunkNum) / dailyMissions[SaveData.Instance.MissionNum].Tj;
            if (canShake)
            {
                if (MissionSlider.value >= 0.7f)
                {
                    canShake = false;
                    btn_Gift.transform.DOScale(1.2f, 0.3f).OnComplete(() =>
                    {
                        btn_Gift.transform.DOScale(1f, 0.15f).OnComplete(() =>
                         {
                             canShake = true;
                         });
                    });
                }
            }
        }
    }

    /// <summary>
    /// Counts one step toward the current daily mission, capped at its target Tj. Missions of other
    /// types than "GOAL" count only scores with EveryAdd 2. WaitToCompute checks completion later.
    /// </summary>
    public void AddMissionScore()
    {
        if (dailyMissions[SaveData.Instance.MissionNum].Type == "GOAL")
        {
            if (SaveData.Instance.TotalGoalNum < dailyMissions[SaveData.Instance.MissionNum].Tj)
            {
                SaveData.Instance.TotalGoalNum++;
                ShowMissionText();
                StartCoroutine(WaitToCompute());
            }
        }
        else
        {
            if (SaveData.Instance.TotalDunkNum < dailyMissions[SaveData.Instance.MissionNum].Tj && GameManager.Instance.EveryAdd == 2)
            {
                SaveData.Instance.TotalDunkNum++;
                ShowMissionText();
                StartCoroutine(WaitToCompute());
            }
        }
    }

    /// <summary>
    /// Waits until CanClick is true again, that is until the next ball exists, plus 0.05 s. This
    /// way the completion panel opens between shots rather than during one.
    /// </summary>
    IEnumerator WaitToCompute()
    {
        yield return new WaitUntil(() =>
        {
            return GameManager.Instance.CanClick;
        });
        yield return new WaitForSeconds(0.05f);
        ComputeMissionScore();
    }

    /// <summary>
    /// Moves on to the next daily mission once the current one is met. MissionNum cycles through 0
    /// to 7, so dailyMissions must hold at least 8 entries. The counter is reset, ball and frame
    /// are hidden, the mission view opens and the bar shows the new mission.
    /// </summary>
    public void ComputeMissionScore()
    {
        if (dailyMissions[SaveData.Instance.MissionNum].Type == "GOAL")
        {
            if (SaveData.Instance.TotalGoalNum >= dailyMissions[SaveData.Instance.MissionNum].Tj)
            {
                SaveData.Instance.MissionNum++;
                if (SaveData.Instance.MissionNum > 7)
                {
                    SaveData.Instance.MissionNum = 0;
                }
                GameManager.Instance.WhichComplete = true;
                SetBallKuang();
                MonoSingleton<UIManager>.Instance.ShowUI("DailyMissionView");
                SaveData.Instance.TotalGoalNum = 0;
                text_MissionTitle.text = dailyMissions[SaveData.Instance.MissionNum].Type;
                text_MissionTitleShadow.text = text_MissionTitle.text;
                ShowMissionText();
            }
        }
        else
        {
            if (SaveData.Instance.TotalDunkNum >= dailyMissions[SaveData.Instance.MissionNum].Tj)
            {
                SaveData.Instance.MissionNum++;
                if (SaveData.Instance.MissionNum > 7)
                {
                    SaveData.Instance.MissionNum = 0;
                }
                GameManager.Instance.WhichComplete = true;
                SetBallKuang();
                MonoSingleton<UIManager>.Instance.ShowUI("DailyMissionView");
                SaveData.Instance.TotalDunkNum = 0;
                text_MissionTitle.text = dailyMissions[SaveData.Instance.MissionNum].Type;
                text_MissionTitleShadow.text = text_MissionTitle.text;
                ShowMissionText();
            }
        }
    }
    #endregion
    /// <summary>
    /// Cached fields of the current story chapter, refreshed from ReadStoryList[StoryNum] by
    /// ShowStoryText.
    /// </summary>
    private string WhitchType;
    private int Target;
    private string content1;
    private string content2;

    /// <summary>
    /// Writes the chapter goal line as Show1, progress/Target, Show2, using StoryBaskets,
    /// StoryScore or StoryDunk for types "ball", "score" and "dunk"; other types leave the text
    /// unchanged. Once progress reaches the target, completion is queued through waitCanClick. Does
    /// nothing after the last chapter. Example: type "score", Target 20 and StoryScore 12 show
    /// 12/20 between the two texts.
    /// </summary>
    public void ShowStoryText()
    {
        if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
        {
            string type = GameManager.Instance.ReadStoryList[SaveData.Instance.StoryNum].Type;
            int target = GameManager.Instance.ReadStoryList[SaveData.Instance.StoryNum].Target;
            string con1 = GameManager.Instance.ReadStoryList[SaveData.Instance.StoryNum].Show1;
            string con2 = GameManager.Instance.ReadStoryList[SaveData.Instance.StoryNum].Show2;
            if (WhitchType != type)
            {
                WhitchType = type;
            }
            if (Target != target)
            {
                Target = target;
            }
            if (content1 != con1)
            {
                content1 = con1;
            }
            if (content2 != con2)
            {
                content2 = con2;
            }

            switch (WhitchType)
            {
                case "ball":
                    Content.text = content1 + " " + GameManager.Instance.StoryBaskets + "/" + Target + " " +  content2;
                    if (GameManager.Instance.StoryBaskets >= Target)
                    {
                        StartCoroutine(waitCanClick());
                    }
                    break;
                case "score":
                    Content.text = content1 + " " + GameManager.Instance.StoryScore + "/" + Target + " " + content2;
                    if (GameManager.Instance.StoryScore >= Target)
                    {
                        StartCoroutine(waitCanClick());
                    }
                    break;
                case "dunk":
                    Content.text = content1 + " " + GameManager.Instance.StoryDunk + "/" + Target + " " + content2;
                    if (GameManager.Instance.StoryDunk >= Target)
                    {
                        StartCoroutine(waitCanClick());
                    }
                    break;
                default:
                    break;
            }
            
        }
    }

    /// <summary>
    /// Waits until the next ball is ready, blocks swipes with AnotherPanel, and after 0.05 s shows
    /// the chapter completion.
    /// </summary>
    IEnumerator waitCanClick()
    {
        yield return new WaitUntil(() =>
        {
            return GameManager.Instance.CanClick;
        });
        GameManager.Instance.AnotherPanel = true;
        yield return new WaitForSeconds(0.05f);
        ShowStoryComplete();
    }

    /// <summary>
    /// Resets the story counters for the current chapter. StoryBaskets is cleared only when the
    /// chapter's Xz is 1, so otherwise baskets carry over; dunks and score always restart.
    /// </summary>
    public void InitStoryModel()
    {
        if (SaveData.Instance.StoryNum < GameManager.Instance.ReadStoryList.Count)
        {
            if (GameManager.Instance.ReadStoryList[SaveData.Instance.StoryNum].Xz == 1)
            {
                GameManager.Instance.StoryBaskets = 0;
            }
            GameManager.Instance.StoryDunk = 0;
            GameManager.Instance.StoryScore = 0;
        }
    }
}

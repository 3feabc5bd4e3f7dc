/*
 * Drives one ball in a UI-based basketball shooting game: it launches the ball, tracks which
 * scoring lines it crosses, awards points and effects, and decides when the ball's turn ends.
 * Start caches layout positions and computes a launch force scaled to screen height, Shot applies
 * that force, and ReduceForce reshapes gravity during flight. OnTriggerEnter2D arms the ball at
 * BallLine and counts a goal only after LineOne, LineTwo and LineThree are entered in that order,
 * while contact with the rim colliders lowers the shot's value. Each branch reads the shared
 * GameMode string, and in "Special" also MissionNum, and writes score and turn state into the
 * GameManager, SaveData and UIGameView singletons. Floor, wall and destroy-line contacts end the
 * turn, usually by spawning the next ball through CreateNewBall and reopening input through
 * CanClick.
 */
using DG;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ball object must carry a CircleCollider2D, a Rigidbody2D and an Image with a sprite, because
/// Start and Shot fetch them with GetComponent. One instance follows one ball from launch until it
/// is destroyed, and the next ball comes from UIGameView.CreateNewBall.
/// </summary>
public class BallController : MonoBehaviour
{
    private CircleCollider2D circle;
    /// <summary>
    /// Hoop background object cached in Start. Set2Bili reads its sibling index to place the ball
    /// directly after it in the UI hierarchy.
    /// </summary>
    private GameObject BasketBallKuang;

    /// <summary>
    /// Public flag that Start clears. In Time mode and in Special missions 2 and 4, the floor and
    /// wall handlers destroy the ball only when this is true.
    /// </summary>
    public bool HaveShot;
    /// <summary>
    /// Set when the ball first enters BallLine in Time or Special mode, and required before
    /// LineOne, LineTwo and LineThree are counted in those modes.
    /// </summary>
    private bool CanShot;
    /// <summary>
    /// Normal and Story counterpart of CanShot. The DownWall handlers and the side-wall exits clear
    /// it again.
    /// </summary>
    private bool NormalCanShot;
    /// <summary>
    /// Progress flags for Normal and Story. Each is set only after the previous one, and they are
    /// cleared together whenever the ball touches DownWall.
    /// </summary>
    private bool NormalLineOne;
    private bool NormalLineTwo;
    private bool NormalLineThree;
    /// <summary>
    /// Progress flags for Time and Special. Start clears them and nothing in this class sets them
    /// back to false, so in those modes each ball can score at most once.
    /// </summary>
    private bool LineOne;
    private bool LineTwo;
    private bool LineThree;
    private bool SCanShot, SLineOne, SLineTwo, SLineThree;
    /// <summary>
    /// Starts true, and the first contact with LeftKuang or RightKuang sets it to false. Goal
    /// handlers read it to choose 2 points with the dunk sound when it is true, or 1 point with the
    /// basket sound when it is false.
    /// </summary>
    public bool WangGoal;
    /// <summary>
    /// Set by a goal in Normal and Story, and in Special mission 1 only by a goal without rim
    /// contact. End-of-turn handlers treat false as a miss and call the game-over path.
    /// </summary>
    private bool HaveGoal;
    private string SpriteName;
    /// <summary>
    /// Becomes true once the ball enters BallLine. It gates the trigger-based DownWall handling and
    /// the DestoryLine fade.
    /// </summary>
    private bool noG;
    /// <summary>
    /// Ensures the DestoryLine fade starts only once, even if the ball exits that trigger again.
    /// </summary>
    private bool StartReduceColor;

    /// <summary>
    /// Points value for Time mode: 2 until the ball touches a rim collider, then 1.
    /// </summary>
    private int score;

    private Vector3 Gline;
    private Vector3 BallLine;
    private Vector3 StartPos;
    private Vector3 GetPeng;
    private Vector3 Cha;
    private Vector3 Cha2;
    /// <summary>
    /// Multiplier applied to the direction passed to Shot. Start sets it, and ReduceForce tweens it
    /// after launch.
    /// </summary>
    public float startForce;
    /// <summary>
    /// Negated launch force captured at the end of Start, used as the target of ReduceForce's
    /// second tween.
    /// </summary>
    public float reduceStartForce;
    /// <summary>
    /// Position of this ball in the Time-mode sequence, compared with GameManager.nowWhitchBall
    /// when a goal is scored.
    /// </summary>
    public int RightBall;
    private bool WaitOpen;

    public bool StartShoot;

    private float reduce;
    private Tween t;

    // Start is called before the first frame update
    void Start()
    {
        circle = transform.GetComponent<CircleCollider2D>();
        // UIGameView must already be open when the ball starts, because its KuangBgObj, GLine and
        // BallLine are read here.
        BasketBallKuang = MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().KuangBgObj;
        // Throws if the Image has no sprite, so every ball prefab needs one assigned.
        SpriteName = transform.GetComponent<Image>().sprite.name;
        HaveShot = false;
        CanShot = false;
        LineOne = false;
        LineTwo = false;
        LineThree = false;
        WangGoal = true;
        HaveGoal = false;
        noG = false;
        // Each ball begins as a 2-point shot. Rim contact drops this to 1.
        score = 2;
        NormalCanShot = false;
        NormalLineOne = false;
        NormalLineTwo = false;
        NormalLineThree = false;
        StartReduceColor = false;

        // Both line positions are localPosition values, so the offsets below are correct only if
        // the lines share the ball's parent space.
        Gline = MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().GLine.transform.localPosition;
        BallLine = MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().BallLine.transform.localPosition;
        StartPos = transform.localPosition;
        // Only the vertical gap is kept, and z is 0. For example, Gline.y = 400 with StartPos.y =
        // -600 gives Cha = (0, 1000, 0).
        Cha = new Vector3(0, Gline.y - StartPos.y);
        Cha2 = new Vector3(0, BallLine.y - StartPos.y);

        // Base force for a 1920-pixel-tall screen, reduced by 3.488 for every extra pixel of
        // height. For example, at 2340 px: 420 × 3.488 = 1464.96, so startForce = 19535.04.
        // Screens at or below 1920 px keep 21000.
        startForce = 21000;
        if (Screen.height > 1920)
        {
            startForce -= (Screen.height - 1920) * 3.488f;
        }
        // The 1.3 factor is applied after the height adjustment. For example, 19535.04 × 1.3 =
        // 25395.552 for Special mission 4 on a 2340 px screen.
        if (MonoSingleton<GameManager>.Instance.GameMode == "Special" && MonoSingleton<GameManager>.Instance.MissionNum == 4)
        {
            startForce *= 1.3f;
        }

        // Taken after every adjustment so that it mirrors the final launch force, for example
        // -25395.552 in the case above.
        reduceStartForce = -startForce;
    }

    /// <summary>
    /// Receives only solid contacts, so it sees the floor and rim only while the ball's collider is
    /// not a trigger. Time and Special modes make it solid when the ball enters BallLine.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Clearing the Normal/Story progress first means a ball that lands on the floor must pass
        // BallLine and all three lines again before it can score.
        if (collision.gameObject.name == "DownWall")
        {
            if (NormalCanShot)
            {
                NormalCanShot = false;
            }
            if (NormalLineOne)
            {
                NormalLineOne = false;
            }

            if (NormalLineTwo)
            {
                NormalLineTwo = false;
            }

            if (NormalLineThree)
            {
                NormalLineThree = false;
            }

            // The branch acts only while CanClick is false, that is, while a shot is still
            // pending. It spawns the next ball, and a ball that never scored ends the game through
            // Balance. CanClick is not reopened and the ball is not destroyed in this branch.
            if (MonoSingleton<GameManager>.Instance.GameMode == "Normal")
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    // A rim-touched ball breaks the clean-shot streak held in ParticalInt and
                    // closes the hoop effect.
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    // Each ball that reaches the floor during a random mission counts as one used
                    // ball in ranBallNum.
                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    // The streak is reset again here for any ball without a goal, whether or not
                    // it touched the rim.
                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        Balance();
                    }
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Time")
            {
                // Only a ball flagged HaveShot is cleaned up, and input is reopened before the
                // ball is removed.
                if (HaveShot)
                {
                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    Destroy(gameObject);
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Special")
            {
                switch (MonoSingleton<GameManager>.Instance.MissionNum)
                {
                    // Mission 1: the next ball is spawned once, guarded by CanClick. A ball
                    // without HaveGoal triggers SpecialGameOver. HaveGoal is set in this mission
                    // only by a goal without rim contact, so a goal that touched the rim still
                    // ends the mission here.
                    case 1:
                        if (!MonoSingleton<GameManager>.Instance.CanClick)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                        }

                        if (!HaveGoal)
                        {
                            MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SpecialGameOver();
                        }
                        // Destroy takes effect at the end of the frame, so the calls above and
                        // below it in the same handler still run.
                        Destroy(gameObject);
                        break;
                    case 2:
                        if (HaveShot)
                        {
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                            Destroy(gameObject);
                        }
                        break;
                    // Mission 3 never calls game over on the floor. It counts the used ball in
                    // SBallNum and refreshes the special score display.
                    case 3:
                        if (!MonoSingleton<GameManager>.Instance.CanClick)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                        }

                        if (!WangGoal)
                        {
                            MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                        }

                        Destroy(gameObject);

                        MonoSingleton<GameManager>.Instance.SBallNum++;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                        break;
                    case 4:
                        if (HaveShot)
                        {
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                            Destroy(gameObject);
                        }
                        break;

                    default:
                        break;
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        Balance();
                    }
                }
            }
        }

        // Both rim sides apply the same rule. The first touch plays the flick sound and marks the
        // shot as worth 1 point; later touches change nothing further.
        if (collision.gameObject.name == "LeftKuang")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.flick);
            if (score != 1)
            {
                score = 1;
            }

            if (WangGoal)
            {
                WangGoal = false;
            }
        }

        if (collision.gameObject.name == "RightKuang")
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.flick);
            if (score != 1)
            {
                score = 1;
            }

            if (WangGoal)
            {
                WangGoal = false;
            }
        }
    }

    public void StartIenum()
    {
        if (!WaitOpen)
        {
        }
    }

    /// <summary>
    /// AddForce uses the default Force mode, so the applied force is FangXinag × startForce; a
    /// non-normalised direction scales it too. For example, (0, 1, 0) with 21000 pushes straight up
    /// with 21000. The force is read once here, so the tweens that ReduceForce runs on startForce
    /// do not change this launch.
    /// </summary>
    public void Shot(Vector3 FangXinag)
    {
        transform.GetComponent<Rigidbody2D>().AddForce(FangXinag * startForce);
        
        StartCoroutine(ReduceForce());
    }

    /// <summary>
    /// Timeline after launch: gravity jumps to 80 and startForce falls linearly to 0 over 0.3 s. At
    /// 0.3 s, gravity drops to 30 and tweens back to 80 over another 0.3 s, while startForce tweens
    /// linearly to reduceStartForce. About 0.6 s after Shot, gravity is back at 80.
    /// </summary>
    IEnumerator ReduceForce()
    {
        float g = 80;
        transform.GetComponent<Rigidbody2D>().gravityScale = g;
        float time = 0.3f;
        // DOTween.To with a getter and setter writes the tweened value into the field on each
        // tween update.
        DOTween.To(() => startForce, e => startForce = e, 0, time).SetEase(Ease.Linear);
        yield return new WaitForSeconds(time);
        transform.GetComponent<Rigidbody2D>().gravityScale = 30;
        // The lambdas look up the Rigidbody2D on every update rather than capturing it once.
        DOTween.To(() => transform.GetComponent<Rigidbody2D>().gravityScale, e => transform.GetComponent<Rigidbody2D>().gravityScale = e, g, time);
        DOTween.To(() => startForce, e => startForce = e, reduceStartForce, time).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Sets gravity to 65, then raises it by 1 each frame until it reaches 75. For example, that
    /// takes 10 frames. The loop never exits on its own and keeps yielding until the coroutine is
    /// stopped or the ball is destroyed.
    /// </summary>
    IEnumerator waitToAddG()
    {
        Debug.LogError(transform.GetComponent<Rigidbody2D>().gravityScale);
        t.Kill();
        WaitOpen = true;
        float gravityStep = 1;
        float startGravity = 65;
        float maxGravity = 75;
        if (Screen.height > 1920)
        {
        }
        transform.GetComponent<Rigidbody2D>().gravityScale = startGravity;
        Debug.LogError(gravityStep + " " + startGravity + " " + maxGravity);
        while (true)
        {
            // The check happens before the increment, so with a step of 1 and a whole-number
            // start, gravity stops at exactly 75. A step that does not divide the gap would
            // overshoot by less than one step.
            if (transform.GetComponent<Rigidbody2D>().gravityScale < maxGravity)
            {
                transform.GetComponent<Rigidbody2D>().gravityScale += gravityStep;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Each call sees a single collider, so at most one of the name checks can match per call. The
    /// order still matters: BallLine arming runs before the mode-specific line tracking, and the
    /// trigger-based DownWall handling runs last.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.name == "GLine")
        {
        }

        // Each mode arms the ball only once, guarded by CanShot or NormalCanShot, and Set2Bili
        // moves it just above the hoop background. Time and Special also make the collider solid,
        // which is what lets OnCollisionEnter2D receive rim and floor contacts in those modes.
        if (collision.name == "BallLine")
        {
            if (MonoSingleton<GameManager>.Instance.GameMode == "Time")
            {
                if (!CanShot)
                {
                    CanShot = true;
                    transform.GetComponent<CircleCollider2D>().isTrigger = false;
                    Set2Bili();
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Normal")
            {
                if (!NormalCanShot)
                {
                    NormalCanShot = true;
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    Set2Bili();
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Special")
            {
                if (!CanShot)
                {
                    CanShot = true;
                    transform.GetComponent<CircleCollider2D>().isTrigger = false;
                    // Only missions 1 and 3 call RecoverCol. Missions 2 and 4 arm the ball without
                    // it.
                    if (MonoSingleton<GameManager>.Instance.MissionNum == 1 || MonoSingleton<GameManager>.Instance.MissionNum == 3)
                    {
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    }
                    Set2Bili();
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
            {
                if (!NormalCanShot)
                {
                    NormalCanShot = true;
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    Set2Bili();
                }
            }
            // noG is set in every mode, even if the ball was already armed before.
            noG = true;
        }

        if (MonoSingleton<GameManager>.Instance.GameMode == "Normal")
        {
            if (NormalCanShot)
            {
                // While armed in Normal mode, entering ChangeLine calls CancelEnable on the game
                // view.
                if (collision.name == "ChangeLine")
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelEnable();
                }

                // The three lines must be entered in order. LineTwo counts only after LineOne is
                // set, and LineThree only after LineTwo is set. For example, a ball that enters
                // LineThree without first entering LineOne scores nothing.
                if (collision.name == "LineOne" && !NormalLineOne)
                {
                    NormalLineOne = true;
                }

                if (NormalLineOne)
                {
                    if (collision.name == "LineTwo" && !NormalLineTwo)
                    {
                        NormalLineTwo = true;
                    }

                    if (NormalLineTwo)
                    {
                        if (collision.name == "LineThree")
                        {
                            // The NormalLineThree guard lets the goal code run only once, even if
                            // the ball leaves and re-enters LineThree.
                            if (!NormalLineThree)
                            {
                                NormalLineThree = true;
                                HaveGoal = true;
                                Debug.LogError("进球");

                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ControllWang();

                                // Goal with no rim contact: 2 points, the streak in ParticalInt
                                // grows, and the background effect plays. Vibration happens only
                                // when SaveData.IsVibrate is false.
                                if (WangGoal)
                                {
                                    MonoSingleton<GameManager>.Instance.EveryAdd = 2;
                                    MonoSingleton<GameManager>.Instance.ParticalInt++;
                                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowBgEffect();

                                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                    if (!SaveData.Instance.IsVibrate)
                                    {
                                        Handheld.Vibrate();
                                    }
                                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                                    {
                                        // Random-mission scoring: type 1 adds 1 for a goal with no
                                        // rim contact, and any other type adds 2.
                                        if (MonoSingleton<GameManager>.Instance.whitchRanType == 1)
                                        {
                                            MonoSingleton<GameManager>.Instance.ranScore++;
                                            MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                                        }
                                        else
                                        {
                                            MonoSingleton<GameManager>.Instance.ranScore += 2;
                                            MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                                        }
                                    }
                                }
                                else
                                {
                                    // Goal after rim contact: 1 point, and the streak counter
                                    // resets to 0.
                                    MonoSingleton<GameManager>.Instance.EveryAdd = 1;
                                    MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);

                                    // A goal after rim contact adds 1 to ranScore only when the
                                    // random type is not 1, so type 1 counts only goals with no
                                    // rim contact.
                                    if (MonoSingleton<GameManager>.Instance.OpenRanMission && MonoSingleton<GameManager>.Instance.whitchRanType != 1)
                                    {
                                        MonoSingleton<GameManager>.Instance.ranScore++;
                                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                                    }
                                }

                                // AddMissionScore is called before Score is updated below, so any
                                // code it runs sees the score from before this goal.
                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().AddMissionScore();


                                // Score tiers then set MoveNum. For example, 28 + 2 = 30 gives
                                // MoveNum 1, and 48 + 2 = 50 gives MoveNum 2. A score below 10
                                // leaves movement untouched.
                                MonoSingleton<GameManager>.Instance.Score += MonoSingleton<GameManager>.Instance.EveryAdd;
                                if (MonoSingleton<GameManager>.Instance.Score >= 10 && MonoSingleton<GameManager>.Instance.Score < 30)
                                {
                                    // The first tier acts only while CanMove is false: it resets
                                    // MoveNum to 0 and switches CanMove on. Higher tiers set
                                    // MoveNum without checking CanMove.
                                    if (!MonoSingleton<GameManager>.Instance.CanMove)
                                    {
                                        if (MonoSingleton<GameManager>.Instance.MoveNum != 0)
                                        {
                                            MonoSingleton<GameManager>.Instance.MoveNum = 0;
                                        }
                                        MonoSingleton<GameManager>.Instance.CanMove = true;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 30 && MonoSingleton<GameManager>.Instance.Score < 50)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 1)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 1;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 50 && MonoSingleton<GameManager>.Instance.Score < 70)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 2)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 2;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 70 && MonoSingleton<GameManager>.Instance.Score < 90)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 3)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 3;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 90)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 4)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 4;
                                    }
                                }

                                // LevelPoint grows by 1 per goal and stops at 99999.
                                if (SaveData.Instance.LevelPoint < 99999)
                                {
                                    SaveData.Instance.LevelPoint++;
                                }

                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowScore();
                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowEveryAdd();

                                MonoSingleton<GameManager>.Instance.appflyNormalTotalGoal++;
                                // The counter already includes this goal, so the event fires when
                                // the count goes from 29 to 30. afNormal then blocks any repeat.
                                if (MonoSingleton<GameManager>.Instance.afNormal == false && MonoSingleton<GameManager>.Instance.appflyNormalTotalGoal >= 30)
                                {
                                    MonoSingleton<GameManager>.Instance.afNormal = true;
                                    Dictionary<string, string> e = new Dictionary<string, string>();
                                    e.Add("NormalJinQiu30", "1");
                                    AppsFlyer.trackRichEvent("NormalJinQiu30", e);
                                    MonoSingleton<GameManager>.Instance.logNormalTotalJinQiuEvent("NormalJinQiu30");
                                }
                            }
                        }
                    }
                }

                // Diamonds are collected only while the ball is armed in Normal mode. The collider
                // must carry a DiamondFlyTwo component.
                if (collision.name == "Diamond")
                {
                    collision.GetComponent<DiamondFlyTwo>().Fly();
                }
            }
        }
        else if (MonoSingleton<GameManager>.Instance.GameMode == "Time")
        {
            if (CanShot)
            {
                if (collision.name == "LineOne" && !LineOne)
                {
                    LineOne = true;
                }

                if (LineOne)
                {
                    if (collision.name == "LineTwo" && !LineTwo)
                    {
                        LineTwo = true;
                    }

                    if (LineTwo)
                    {
                        if (collision.name == "LineThree")
                        {
                            if (!LineThree)
                            {
                                LineThree = true;
                                Debug.LogError("进球");

                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ControllWang();

                                // If this ball's RightBall matches the expected sequence number,
                                // the sequence advances by one and the dunk sound plays. Otherwise
                                // the sequence jumps to RightBall + 1 and the basket sound plays.
                                // For example, nowWhitchBall 3 with RightBall 5 becomes 6. Either
                                // way, the points added are this ball's score value.
                                if (MonoSingleton<GameManager>.Instance.nowWhitchBall == RightBall)
                                {
                                    MonoSingleton<GameManager>.Instance.nowWhitchBall++;
                                    MonoSingleton<GameManager>.Instance.EveryAdd = score;

                                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                }
                                else
                                {
                                    MonoSingleton<GameManager>.Instance.nowWhitchBall = RightBall + 1;
                                    MonoSingleton<GameManager>.Instance.EveryAdd = score;

                                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);
                                }

                                MonoSingleton<GameManager>.Instance.Score += MonoSingleton<GameManager>.Instance.EveryAdd;
                                // TimeGoal counts goals in the current run. It replaces the saved
                                // TimeTotalBall record only when it is strictly higher.
                                MonoSingleton<GameManager>.Instance.TimeGoal++;
                                if (MonoSingleton<GameManager>.Instance.TimeGoal > SaveData.Instance.TimeTotalBall)
                                {
                                    SaveData.Instance.TimeTotalBall = MonoSingleton<GameManager>.Instance.TimeGoal;
                                }
                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowScore();
                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowEveryAdd();

                                // Fires once when afTime is false and appflyTimeTotalGoal has
                                // reached 50. Setting afTime prevents a repeat.
                                if (MonoSingleton<GameManager>.Instance.afTime == false && MonoSingleton<GameManager>.Instance.appflyTimeTotalGoal >= 50)
                                {
                                    MonoSingleton<GameManager>.Instance.afTime = true;
                                    Dictionary<string, string> e = new Dictionary<string, string>();
                                    e.Add("TimeJinQiu50", "1");
                                    AppsFlyer.trackRichEvent("TimeJinQiu50", e);
                                    MonoSingleton<GameManager>.Instance.logTimeTotalJinQiuEvent("TimeJinQiu50");
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (MonoSingleton<GameManager>.Instance.GameMode == "Special")
        {
            if (CanShot)
            {
                if (collision.name == "LineOne" && !LineOne)
                {
                    LineOne = true;
                }

                if (LineOne)
                {
                    if (collision.name == "LineTwo" && !LineTwo)
                    {
                        LineTwo = true;
                    }

                    if (LineTwo)
                    {
                        if (collision.name == "LineThree")
                        {
                            if (!LineThree)
                            {
                                LineThree = true;
                                Debug.LogError("进球");
                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ControllWang();
                                switch (MonoSingleton<GameManager>.Instance.MissionNum)
                                {
                                    // Mission 1 adds no Score. A goal with no rim contact
                                    // increments KongNum and sets HaveGoal. A goal after rim
                                    // contact only plays a sound, which leaves HaveGoal false, so
                                    // the ball's exit later ends the mission.
                                    case 1:
                                        if (WangGoal)
                                        {
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                            if (!SaveData.Instance.IsVibrate)
                                            {
                                                Handheld.Vibrate();
                                            }
                                            MonoSingleton<GameManager>.Instance.KongNum++;
                                            HaveGoal = true;
                                        }
                                        else
                                        {
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);
                                        }

                                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                                        break;
                                    // Missions 2 and 3 score the same way: 2 points without rim
                                    // contact, 1 point with it, and both add to Score.
                                    case 2:
                                        if (WangGoal)
                                        {
                                            MonoSingleton<GameManager>.Instance.EveryAdd = 2;
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                            if (!SaveData.Instance.IsVibrate)
                                            {
                                                Handheld.Vibrate();
                                            }
                                        }
                                        else
                                        {
                                            MonoSingleton<GameManager>.Instance.EveryAdd = 1;
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);
                                        }

                                        MonoSingleton<GameManager>.Instance.Score += MonoSingleton<GameManager>.Instance.EveryAdd;
                                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                                        if (MonoSingleton<GameManager>.Instance.MissionNum != 1)
                                        {
                                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowEveryAdd();
                                        }
                                        break;
                                    case 3:
                                        if (WangGoal)
                                        {
                                            MonoSingleton<GameManager>.Instance.EveryAdd = 2;
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                            if (!SaveData.Instance.IsVibrate)
                                            {
                                                Handheld.Vibrate();
                                            }
                                        }
                                        else
                                        {
                                            MonoSingleton<GameManager>.Instance.EveryAdd = 1;
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);
                                        }

                                        MonoSingleton<GameManager>.Instance.Score += MonoSingleton<GameManager>.Instance.EveryAdd;
                                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                                        if (MonoSingleton<GameManager>.Instance.MissionNum != 1)
                                        {
                                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowEveryAdd();
                                        }
                                        break;
                                    // Mission 4 scores like missions 2 and 3, and also increments
                                    // KongNum for a goal with no rim contact. Missions 2 to 4
                                    // never set HaveGoal.
                                    case 4:
                                        if (WangGoal)
                                        {
                                            MonoSingleton<GameManager>.Instance.EveryAdd = 2;
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                            if (!SaveData.Instance.IsVibrate)
                                            {
                                                Handheld.Vibrate();
                                            }
                                            MonoSingleton<GameManager>.Instance.KongNum++;
                                        }
                                        else
                                        {
                                            MonoSingleton<GameManager>.Instance.EveryAdd = 1;
                                            MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);
                                        }

                                        MonoSingleton<GameManager>.Instance.Score += MonoSingleton<GameManager>.Instance.EveryAdd;
                                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                                        if (MonoSingleton<GameManager>.Instance.MissionNum != 1)
                                        {
                                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowEveryAdd();
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
        {
            // Story mode follows the Normal flow without the random-mission and analytics steps.
            // It also keeps its own tallies and ends each goal with ShowStoryText.
            if (NormalCanShot)
            {
                if (collision.name == "ChangeLine")
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CancelEnable();
                }

                if (collision.name == "LineOne" && !NormalLineOne)
                {
                    NormalLineOne = true;
                }

                if (NormalLineOne)
                {
                    if (collision.name == "LineTwo" && !NormalLineTwo)
                    {
                        NormalLineTwo = true;
                    }

                    if (NormalLineTwo)
                    {
                        if (collision.name == "LineThree")
                        {
                            if (!NormalLineThree)
                            {
                                NormalLineThree = true;
                                HaveGoal = true;
                                Debug.LogError("进球");

                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ControllWang();

                                if (WangGoal)
                                {
                                    MonoSingleton<GameManager>.Instance.EveryAdd = 2;
                                    MonoSingleton<GameManager>.Instance.ParticalInt++;
                                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowBgEffect();

                                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.dunk);
                                    if (!SaveData.Instance.IsVibrate)
                                    {
                                        Handheld.Vibrate();
                                    }

                                    // A goal with no rim contact adds one basket, one dunk and 2
                                    // story points. A goal after rim contact adds one basket and 1
                                    // story point.
                                    MonoSingleton<GameManager>.Instance.StoryBaskets++;
                                    MonoSingleton<GameManager>.Instance.StoryDunk++;
                                    MonoSingleton<GameManager>.Instance.StoryScore += 2;
                                }
                                else
                                {
                                    MonoSingleton<GameManager>.Instance.EveryAdd = 1;
                                    MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.basket);

                                    MonoSingleton<GameManager>.Instance.StoryBaskets++;
                                    MonoSingleton<GameManager>.Instance.StoryScore++;
                                }


                                MonoSingleton<GameManager>.Instance.Score += MonoSingleton<GameManager>.Instance.EveryAdd;
                                // Same movement tiers as in Normal mode. For example, 9 + 1 = 10
                                // turns movement on with MoveNum 0 if CanMove is false.
                                if (MonoSingleton<GameManager>.Instance.Score >= 10 && MonoSingleton<GameManager>.Instance.Score < 30)
                                {
                                    if (!MonoSingleton<GameManager>.Instance.CanMove)
                                    {
                                        if (MonoSingleton<GameManager>.Instance.MoveNum != 0)
                                        {
                                            MonoSingleton<GameManager>.Instance.MoveNum = 0;
                                        }
                                        MonoSingleton<GameManager>.Instance.CanMove = true;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 30 && MonoSingleton<GameManager>.Instance.Score < 50)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 1)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 1;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 50 && MonoSingleton<GameManager>.Instance.Score < 70)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 2)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 2;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 70 && MonoSingleton<GameManager>.Instance.Score < 90)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 3)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 3;
                                    }
                                }
                                else if (MonoSingleton<GameManager>.Instance.Score >= 90)
                                {
                                    if (MonoSingleton<GameManager>.Instance.MoveNum != 4)
                                    {
                                        MonoSingleton<GameManager>.Instance.MoveNum = 4;
                                    }
                                }

                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowScore();
                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowEveryAdd();

                                MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowStoryText();
                            }
                        }
                    }
                }

                if (collision.name == "Diamond")
                {
                    collision.GetComponent<DiamondFlyTwo>().Fly();
                }
            }
        }

        // DownWall is handled here for a floor collider that is a trigger. It clears Normal/Story
        // progress in every mode, but acts further only in Normal and Story, and only after the
        // ball has passed BallLine.
        if (collision.gameObject.name == "DownWall")
        {
            if (NormalCanShot)
            {
                NormalCanShot = false;
            }
            if (NormalLineOne)
            {
                NormalLineOne = false;
            }

            if (NormalLineTwo)
            {
                NormalLineTwo = false;
            }

            if (NormalLineThree)
            {
                NormalLineThree = false;
            }

            if (MonoSingleton<GameManager>.Instance.GameMode == "Normal"&& noG)
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum++;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    // Only a ball without a goal is finished here: the next ball is spawned, input
                    // reopens and the ball is removed. Balance still runs after Destroy because
                    // destruction is deferred to the end of the frame. A ball that scored is left
                    // for the walls or destroy lines.
                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                        MonoSingleton<GameManager>.Instance.CanClick = true;
                        Destroy(gameObject);
                        Balance();
                    }
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Story" && noG)
            {
                // Unlike the Normal branch just above, this Story branch does not count a used
                // ball for the random mission.
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                        MonoSingleton<GameManager>.Instance.CanClick = true;
                        Destroy(gameObject);

                        Balance();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs when the ball leaves trigger areas. RightWall and LeftWall are exclusive, so at most
    /// one wall is handled per call. The DestoryLine and DestoryLine2 checks that follow are
    /// independent of them.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "RightWall")
        {
            // Leaving the side of the court in Normal mode always ends the turn: the next ball is
            // spawned, the ball is disarmed, input reopens and the ball is removed. The game-over
            // path runs only when the ball never scored.
            if (MonoSingleton<GameManager>.Instance.GameMode == "Normal")
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }

                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    NormalCanShot = false;

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    Destroy(gameObject);
                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        Balance();
                    }
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Time")
            {
                // In Time mode, a shot ball that leaves the court is disarmed and removed, and
                // input is reopened.
                if (HaveShot)
                {
                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    CanShot = false;
                    Destroy(gameObject);
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Special")
            {
                // Special missions follow the same per-mission rules as the DownWall collision
                // handler: mission 1 ends on a ball without a goal, mission 3 counts the used
                // ball, and missions 2 and 4 only clean up balls flagged HaveShot.
                switch (MonoSingleton<GameManager>.Instance.MissionNum)
                {
                    case 1:
                        if (!MonoSingleton<GameManager>.Instance.CanClick)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                        }

                        if (!HaveGoal)
                        {
                            MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SpecialGameOver();
                        }
                        Destroy(gameObject);
                        break;
                    case 2:
                        if (HaveShot)
                        {
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                            Destroy(gameObject);
                        }
                        break;
                    case 3:
                        if (!MonoSingleton<GameManager>.Instance.CanClick)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                        }

                        if (!WangGoal)
                        {
                            MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                        }

                        Destroy(gameObject);

                        MonoSingleton<GameManager>.Instance.SBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                        break;
                    case 4:
                        if (HaveShot)
                        {
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                            Destroy(gameObject);
                        }
                        break;

                    default:
                        break;
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }

                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    NormalCanShot = false;

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    Destroy(gameObject);
                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        Balance();
                    }
                }
            }
        }
        else if (collision.name == "LeftWall")
        {
            // The left wall repeats the right-wall rules for every mode.
            if (MonoSingleton<GameManager>.Instance.GameMode == "Normal")
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }

                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    NormalCanShot = false;

                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    Destroy(gameObject);
                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        Balance();
                    }
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Time")
            {
                if (HaveShot)
                {
                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    CanShot = false;
                    Destroy(gameObject);
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Special")
            {
                switch (MonoSingleton<GameManager>.Instance.MissionNum)
                {
                    case 1:
                        if (!MonoSingleton<GameManager>.Instance.CanClick)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                        }

                        if (!HaveGoal)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SpecialGameOver();
                            MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                        }
                        Destroy(gameObject);
                        break;
                    case 2:
                        if (HaveShot)
                        {
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                            Destroy(gameObject);
                        }
                        break;
                    case 3:
                        if (!MonoSingleton<GameManager>.Instance.CanClick)
                        {
                            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                        }

                        if (!WangGoal)
                        {
                            MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                        }

                        Destroy(gameObject);

                        MonoSingleton<GameManager>.Instance.SBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowSpecialScore();
                        break;
                    case 4:
                        if (HaveShot)
                        {
                            MonoSingleton<GameManager>.Instance.CanClick = true;
                            Destroy(gameObject);
                        }
                        break;

                    default:
                        break;
                }
            }
            else if (MonoSingleton<GameManager>.Instance.GameMode == "Story")
            {
                if (!MonoSingleton<GameManager>.Instance.CanClick)
                {
                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();
                    }

                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
                    MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().RecoverCol();
                    NormalCanShot = false;


                    if (!WangGoal)
                    {
                        MonoSingleton<GameManager>.Instance.EveryAdd = 0;
                    }

                    if (MonoSingleton<GameManager>.Instance.OpenRanMission)
                    {
                        MonoSingleton<GameManager>.Instance.ranBallNum += 1;
                        MonoSingleton<UIManager>.Instance.GetUI<UIRanMissionView>().ShowScore();
                    }

                    MonoSingleton<GameManager>.Instance.CanClick = true;
                    Destroy(gameObject);
                    if (!HaveGoal)
                    {
                        MonoSingleton<GameManager>.Instance.ParticalInt = 0;
                        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetKuangEffectClose();

                        Balance();
                    }
                }
            }
        }

        // Only an armed ball fades, and only once. The Image alpha tweens to 0 over 0.1 s, and the
        // skin component matching SaveData.BallSprite fades its own parts. The chosen skin's
        // component must exist on the ball, or GetComponent returns null and the call throws.
        if (noG)
        {
            if (collision.name == "DestoryLine" && !StartReduceColor)
            {
                StartReduceColor = true;
                transform.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.1f);
                if (SaveData.Instance.BallSprite == "Pig")
                {
                    transform.GetComponent<Pig>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "FeiDie")
                {
                    transform.GetComponent<FeiDie>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "Clock")
                {
                    transform.GetComponent<Clock>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "FengShan")
                {
                    transform.GetComponent<FengShan>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "GuaiShou")
                {
                    transform.GetComponent<GuaiShou>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "HuaJi")
                {
                    transform.GetComponent<HuaJi>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "Robot")
                {
                    transform.GetComponent<Robot>().ChangeImageColor(0.1f);
                }
                else if (SaveData.Instance.BallSprite == "HaHa")
                {
                    transform.GetComponent<HaHa>().ChangeImageColor(0.1f);
                }

                // In Normal and Story, the SpriteRenderer also fades and the collider becomes a
                // trigger again. After that the ball passes through solid colliders instead of
                // bouncing off them.
                if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
                {
                    transform.GetComponent<SpriteRenderer>().DOFade(0, 0.1f);
                    if (SaveData.Instance.BallSprite == "Pig")
                    {
                        transform.GetComponent<Pig>().ChangeSpiteColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "FeiDie")
                    {
                        transform.GetComponent<FeiDie>().ChangeSpiteColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "Clock")
                    {
                        transform.GetComponent<Clock>().ChangeSpiteColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "FengShan")
                    {
                        transform.GetComponent<FengShan>().ChangeSpiteColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "GuaiShou")
                    {
                        transform.GetComponent<GuaiShou>().ChangeSpiteColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "HuaJi")
                    {
                        transform.GetComponent<HuaJi>().ChangeSpiteColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "Robot")
                    {
                        transform.GetComponent<Robot>().ChangeImageColor(0.1f);
                    }
                    else if (SaveData.Instance.BallSprite == "HaHa")
                    {
                        transform.GetComponent<HaHa>().ChangeSpiteColor(0.1f);
                    }
                    transform.GetComponent<CircleCollider2D>().isTrigger = true;
                }
            }
        }

        // Crossing DestoryLine2 ends the turn in every mode and does not check CanClick, noG or
        // HaveGoal first.
        if (collision.name == "DestoryLine2")
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().CreateNewBall();
            MonoSingleton<GameManager>.Instance.CanClick = true;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Puts the ball directly after the hoop background in its parent's child order, so the UI
    /// draws the ball on top of it. For example, a background at index 3 moves the ball to index 4,
    /// which can shift the indices of other children.
    /// </summary>
    private void Set2Bili()
    {
        transform.SetSiblingIndex(BasketBallKuang.transform.GetSiblingIndex() + 1);
    }

    /// <summary>
    /// Calls the game view's NormalTimeGameOver. Every caller in this class reaches it only for a
    /// ball with HaveGoal still false.
    /// </summary>
    private void Balance()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().NormalTimeGameOver();
    }

    /// <summary>
    /// Each call starts another rotate coroutine, and the rotations of all running coroutines add
    /// up.
    /// </summary>
    public void StartRotate()
    {
        StartCoroutine(rotate());
    }

    IEnumerator rotate()
    {
        // The integer overload of Random.Range excludes its upper bound, so a is 1 or 2, giving
        // each spin direction an equal chance.
        int a = Random.Range(1, 3);
        float ro = 5;
        if (a == 1)
        {
            ro = -5;
        }
        else
        {
            ro = 5;
        }
        while (true)
        {
            // Scaling by deltaTime keeps the speed frame-rate independent at 5 × 50 = 250 degrees
            // per second. For example, at 60 fps that is about 4.17 degrees per frame. The loop
            // runs until the ball is destroyed or the coroutine is stopped.
            transform.Rotate(new Vector3(0, 0, ro * Time.deltaTime*50));
            yield return null;
        }
    }
}

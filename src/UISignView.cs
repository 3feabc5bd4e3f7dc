/*
 * Drives the daily sign-in panel. Start wires the buttons to OrderCallback fields set by other
 * code, and uses the saved last sign-in date to decide whether today can be signed. It then picks
 * a seven-entry week from GameManager's sign-in list and fills each day's cell. GetBei rolls a
 * multiplier into GameManager.TotalBei, and RotateEffect spins the wheel to a matching angle.
 * RotateEffect2 then plays confetti, hides the wheel and calls AutoDoubleCallBack.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISignView : UIBase
{
    public Button btn_SignIn, btn_DoubleSignIn, btn_CloseView, btn_CloseView2, btn_Confirm,btn_DoubleConfirm,btn_TipsBack,btn_DoubleTipsBack;
    public OrderCallback OnClickSignIn, OnClickDoubleSignIn, OnClickCloseView, OnClickConfirm, AutoDoubleCallBack;
    /// <summary>
    /// Filled from Content's children in Start; the cell loop reads indices 0 to 6.
    /// </summary>
    public GameObject[] GridPool = new GameObject[7];
    public GameObject Content,GetTips,DoubleGetTips;
    public GameObject FlyTarget,Diamond,Diamond2;
    public GameObject RotatePan, Pan;
    public ParticleSystem Confetti;
    public bool CanSignIn;

    /// <summary>
    /// Raw roll from 0 to 99 that GetBei maps to a multiplier.
    /// </summary>
    private float Bei;
    /// <summary>
    /// Final wheel angle in degrees, chosen from the sector that matches TotalBei.
    /// </summary>
    private float RotateValue;

    public ParticleSystem cf;
    // Start is called before the first frame update
    void Start()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().SetBallKuang();
        CanSignIn = false;
        btn_CloseView.onClick.AddListener(CloseView);
        btn_CloseView2.onClick.AddListener(CloseView);
        btn_Confirm.onClick.AddListener(Yes);
        btn_DoubleConfirm.onClick.AddListener(Yes);
        btn_TipsBack.onClick.AddListener(Yes);
        btn_DoubleTipsBack.onClick.AddListener(Yes);
        Bei = 0;
        RotateValue = 0;
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            GridPool[i] = Content.transform.GetChild(i).gameObject;
        }

        int WeekCount=-1;

        // A later day of the year, or any earlier year, counts as a new day. For example, last day
        // 364 of the previous year and now day 2 passes on the year test.
        if(SaveData.Instance.LastSignInTime.DayOfYear<System.DateTime.Now.DayOfYear|| SaveData.Instance.LastSignInTime.Year < System.DateTime.Now.Year)
        {
            CanSignIn = true;
            if(SaveData.Instance.WhitchDay>= 7)
            {
                SaveData.Instance.WhitchDay = 0;
            }
            // Integer division picks the week: SignInTime 9 gives week 1, which covers list rows 7
            // to 13.
            WeekCount = SaveData.Instance.SignInTime / 7;
            // Restarts at week 0 when the list lacks a full week at that offset. With a 14-entry
            // list and SignInTime 14, WeekCount is 2, and 21 > 14 forces the reset.
            if(WeekCount*7 + 7 > MonoSingleton<GameManager>.Instance.ReadSignInList.Count)
            {
                SaveData.Instance.SignInTime = 0;
                WeekCount = 0;
            }
        }
        else
        {
            CanSignIn = false;
            // Today's sign-in is already counted, so 1 is subtracted to keep the current week.
            // SignInTime 7 gives 6 / 7 = 0, and 0 gives -1 / 7 = 0 because C# truncates toward
            // zero.
            WeekCount = (SaveData.Instance.SignInTime -1) / 7;
        }   

        if (!CanSignIn)
        {
            // Disables both buttons and dims the double button's label to alpha 100/255.
            btn_DoubleSignIn.interactable = false;
            btn_SignIn.interactable = false;
            btn_DoubleSignIn.transform.Find("Text").GetComponent<Text>().color = new Color(1,1,1,100/255f);
        }
        else
        {
            // The sign-in listeners are attached only when a sign-in is allowed today.
            btn_SignIn.onClick.AddListener(SignInF);
            btn_DoubleSignIn.onClick.AddListener(DoubleSignIn);
            btn_DoubleSignIn.transform.Find("Text").GetComponent<Text>().color = Color.white;   
        }

        for (int i = 0; i < 7; i++)
        {
            SignIn si = new SignIn();
            si = MonoSingleton<GameManager>.Instance.ReadSignInList[WeekCount * 7 + i];
            // Type chooses which child of the cell is shown. Award names a sprite under Resources,
            // and any other type leaves the cell without a reward icon.
            switch (si.Type)
            {
                case "Ball":
                    GameObject Ball = GridPool[i].transform.Find("DayBall").gameObject;
                    Ball.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" + si.Award);
                    Ball.SetActive(true);
                    break;
                case "Star":
                    GridPool[i].transform.Find("DayStar").gameObject.SetActive(true);
                    GameObject Total = GridPool[i].transform.Find("NumText").gameObject;
                    Total.GetComponent<Text>().text = si.Num.ToString();
                    Total.SetActive(true);
                    break;
                case "Spray":
                    GameObject Spray = GridPool[i].transform.Find("DaySpray").gameObject;
                    Spray.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Spray/" + si.Award);
                    Spray.SetActive(true);
                    break;
                case "Kuang":
                    // The cell and its first child both load a sprite named by the same Award,
                    // from the Ban and Kuang folders.
                    GameObject Ban = GridPool[i].transform.Find("DayKuang").gameObject;
                    GameObject Kuang = Ban.transform.GetChild(0).gameObject;
                    Ban.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ban/" + si.Award);
                    Kuang.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" + si.Award);
                    Ban.SetActive(true);
                    break;
                default:
                    break;
            }

            // Row WeekCount*7+i counts as signed only when SignInTime exceeds it. With SignInTime
            // 3 in week 0, days 1 to 3 keep their "Right" mark and days 4 to 7 lose it.
            if (SaveData.Instance.SignInTime<= WeekCount * 7 + i)
            {
                GridPool[i].transform.Find("Right").gameObject.SetActive(false);
            }
            GridPool[i].transform.Find("DayText").GetComponent<Text>().text = "Day "+(i+1).ToString();


        }
    }

    void SignInF()
    {
        // The flag is checked again because the listener outlives the check in Start.
        if(CanSignIn)
        OnClickSignIn();
    }

    void DoubleSignIn()
    {
        if(CanSignIn)
        OnClickDoubleSignIn();
    }

    void CloseView()
    {
        OnClickCloseView();
    }

    void Yes()
    {
       OnClickConfirm();
    }

    void DoubleCallBack()
    {
        AutoDoubleCallBack();
    }

    public void GetBei()
    {
        RotatePan.SetActive(true);

        // Resetting the angle makes the wheel's final angle come only from RotateValue.
        Pan.transform.eulerAngles = Vector3.zero;
        // The integer overload excludes 100, so the weights are 50, 25, 12, 7, 4 and 2 percent for
        // multipliers 2, 4, 6, 8, 10 and 20.
        Bei = Random.Range(0,100);
        if (Bei < 50)
        {
            MonoSingleton<GameManager>.Instance.TotalBei = 2;
        }else if(Bei>=50&& Bei < 75)
        {
            MonoSingleton<GameManager>.Instance.TotalBei = 4;
        }else if (Bei >= 75 && Bei < 87)
        {
            MonoSingleton<GameManager>.Instance.TotalBei = 6;
        }
        else if (Bei >= 87 && Bei < 94)
        {
            MonoSingleton<GameManager>.Instance.TotalBei = 8;
        }
        else if (Bei >= 94 && Bei < 98)
        {
            MonoSingleton<GameManager>.Instance.TotalBei = 10;
        }
        else 
        {
            MonoSingleton<GameManager>.Instance.TotalBei = 20;
        }

        StartCoroutine("RotateEffect");
    }

    IEnumerator RotateEffect()
    {
        // Each multiplier owns a 50-degree sector. The sector for 2 wraps across 0, so it uses
        // 335–359 or 0–24.
        switch (MonoSingleton<GameManager>.Instance.TotalBei)
        {
            case 2:
                if (Random.value>0.5f)
                {
                    RotateValue = Random.Range(335, 360);
                }
                else
                {
                    RotateValue = Random.Range(0, 25);
                }
                break;
            case 4:
                RotateValue = Random.Range(275, 325);
                break;
            case 6:
                RotateValue = Random.Range(215, 265);
                break;
            case 8:
                RotateValue = Random.Range(155, 205);
                break;
            case 10:
                RotateValue = Random.Range(95, 145);
                break;
            case 20:
                RotateValue = Random.Range(35, 85);
                break;
            default:
                break;
        }
        // T = 1080 + RotateValue is three full turns plus the target. The step starts at 2T/150
        // and drops by a 149th of that each frame, so the 149 steps add up to T. For example, T =
        // 1380 gives a first step of 18.4 degrees.
        float flame = (1080+RotateValue)*2/150;

        float ElultimateAngle = flame/149;
        while (true)
        {
            
            Pan.transform.Rotate(0, 0, flame);
            flame -= ElultimateAngle;
            if(flame<= 0)
            {
                StopCoroutine("RotateEffect");
                Debug.LogError(MonoSingleton<GameManager>.Instance.TotalBei+" "+ RotateValue);
                // Once the step reaches zero, the spin ends and the reward stage starts.
                StartCoroutine("RotateEffect2");
            }
            yield return null;
        }
    }

    IEnumerator RotateEffect2()
    {
        // Holds the stopped wheel on screen for half a second.
        yield return new WaitForSeconds(0.5f);
        // Clones the confetti template under the same parent, with its local position and scale,
        // and keeps the copy in cf.
        cf = Instantiate(Confetti, Confetti.transform.localPosition, Quaternion.identity);
        cf.transform.SetParent(Confetti.transform.parent);
        cf.transform.localPosition = Confetti.transform.localPosition;
        cf.transform.localScale = Confetti.transform.localScale;
        cf.gameObject.SetActive(true);
        cf.Play();
        RotatePan.SetActive(false);
        // The multiplier is already stored in TotalBei when this callback runs.
        DoubleCallBack();
    }

}

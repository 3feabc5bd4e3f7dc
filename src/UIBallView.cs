/*
 * Drives a Unity screen for choosing the equipped ball, Kuang and Spray items and for offering
 * locked balls for sale. Panels under PanelPool are keyed by joining a category (firstName) and a
 * sub-category (secondName), and twelve such keys are handled. OpenPanel swaps the visible panel,
 * and AddBallItem fills that panel's scroll content with item tiles the first time it is seen. A
 * tile click runs ChangeSprite, which either opens the buy page or saves the choice in SaveData
 * and moves the "Right" marker across every built panel of that category. The header buttons only
 * forward to OrderCallback fields assigned elsewhere, while FreshHaveBuy and StartIenumClose are
 * the public hooks that update tiles and hide the buy page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Tiles are created by AddBallItem, at most once per panel, and stay alive for the life of this
/// view. The twelve *Obj lists are the only index of them, so any code that adds or removes tiles
/// must keep those lists in step, or the selection marks and New badges will drift.
/// </summary>
public class UIBallView : UIBase {

    // 关闭界面按钮
    public Button btn_CloseView;
    // Ball大分类按钮
    public Button btn_Ball;
    // Kuang大分类按钮
    public Button btn_Kuang;
    // Spray大分类按钮
    public Button btn_Spray;
    // Ball小分类全部按钮
    public Button btn_All;
    // Ball小分类直接得到按钮
    public Button btn_Draw;
    // Ball小分类奖励得到按钮
    public Button btn_Awourd;
    // Ball小分类特殊得到按钮
    public Button btn_VIP;
    // 关闭界面函数
    public OrderCallback OnClickCloseView;
    // Ball大分类函数
    public OrderCallback OnClickBall;
    // Kuang大分类函数
    public OrderCallback OnClickKuang;
    // Spray大分类函数
    public OrderCallback OnClickSpray;
    // Ball小分类全部函数
    public OrderCallback OnClickAll;
    // Ball小分类直接得到函数
    public OrderCallback OnClickDraw;
    // Ball小分类奖励得到函数
    public OrderCallback OnClickAwourd;
    // Ball小分类特殊得到函数
    public OrderCallback OnClickVIP;
    // 储存六个Panel的父物体
    public GameObject PanelPool;
    // 当前操作的Ball界面
    private GameObject NowOpen;
    // 六个Panel按钮的List
    private List<GameObject> PanelPoolList = new List<GameObject>();
    // Ball的ScrViewItem
    public GameObject BallItem;

    // 按键被按下Ball图片
    public Sprite BallHaveClick;
    // 按键未被按下Ball图片
    public Sprite BallNotClick;
    // 按键被按下Kuang图片
    public Sprite KuangHaveClick;
    // 按键未被按下Kuang图片
    public Sprite KuangNotClick;
    // 按键被按下Spray图片
    public Sprite SprayHaveClick;
    // 按键未被按下Spray图片
    public Sprite SprayNotClick;

    /// <summary>
    /// Pressed and unpressed sprite pairs for the All, Draw, Awourd and VIP sub-category buttons,
    /// named in the same HaveClick/NotClick pattern as the category pairs above.
    /// </summary>
    public Sprite AllHaveClick;
    public Sprite AllNotClick;
    public Sprite DrawHaveClick;
    public Sprite DrawNotClick;
    public Sprite AwourdHaveClick;
    public Sprite AwourdNotClick;
    public Sprite VIPHaveClick;
    public Sprite VIPNotClick;

    // 购买页面
    public GameObject BuyPage;
    // 对号页面
    public GameObject YesImage;
    // 球图片
    public GameObject BallImage;
    // 撒花特效
    public ParticleSystem Confetti;
    // 关闭购买页面按钮
    public Button btn_CloseBuyPage;
    // 确认购买页面按钮
    public Button btn_YesButton;
    // 展示价格Text
    public Text text_Money;
    // 关闭购买页面函数
    public OrderCallback OnClickCloseBuyPage;
    // 确认购买页面函数
    public OrderCallback OnClickYesButton;
    // 大分类名称
    // 小分类名称
    public string firstName;
    /// <summary>
    /// Sub-category part of the panel key, one of "All", "Draw", "Awourd" or "VIP" in the switch
    /// cases. The award panel is keyed "Awourd" while the Classify filter for its data uses
    /// "award", and both spellings have to stay as they are for the lookups to match.
    /// </summary>
    public string secondName;
    /// <summary>
    /// Panel key rebuilt from firstName + secondName in Start and OpenPanel, e.g. "Kuang" + "VIP"
    /// gives "KuangVIP". It must equal a PanelPool child's name, it selects the AddBallItem case,
    /// and it tells ChangeSprite which category a click belongs to. Changing firstName or
    /// secondName has no effect until OpenPanel runs.
    /// </summary>
    public string totalName;
    /// <summary>
    /// Full catalogues taken from GameManager in Start. Tiles are matched back to their entries by
    /// name (BallName, KuangName, SprayName), so with duplicate names every lookup returns the
    /// first matching entry.
    /// </summary>
    private List<Ball> BallList;
    private List<Kuang> KuangList;
    private List<Spray> SprayList;
    /// <summary>
    /// Per-sub-category subsets filtered by Classify ("draw", "award", "vip") when their panel is
    /// first filled; each stays null until then.
    /// </summary>
    private List<Ball> BallDrawList;
    private List<Ball> BallAwardList;
    private List<Ball> BallVipList;
    private List<Kuang> KuangDrawList;
    private List<Kuang> KuangAwardList;
    private List<Kuang> KuangVipList;
    private List<Spray> SprayDrawList;
    private List<Spray> SprayAwardList;
    private List<Spray> SprayVipList;
    /// <summary>
    /// Tiles created for each panel, in creation order. A list stays empty until its panel is first
    /// opened, which is why BallRightShow, KuangRightShow, SprayRightShow and FreshHaveBuy can loop
    /// over all of them without checking which panels exist.
    /// </summary>
    private List<GameObject> BallAllObj;
    private List<GameObject> BallDrawObj;
    private List<GameObject> BallAwardObj;
    private List<GameObject> BallVipObj;
    private List<GameObject> KuangAllObj;
    private List<GameObject> KuangDrawObj;
    private List<GameObject> KuangAwardObj;
    private List<GameObject> KuangVipObj;
    private List<GameObject> SprayAllObj;
    private List<GameObject> SprayDrawObj;
    private List<GameObject> SprayAwardObj;
    private List<GameObject> SprayVipObj;
    /// <summary>
    /// Scratch values for the scroll step in AddBallItem: ball2 holds the saved balls with Status
    /// 2, ggg the tile of the first of them, and NowN (below) that tile's sibling index.
    /// </summary>
    private List<Ball> ball2;
    private GameObject ggg;

    private int NowN;

    // 当前购买的Ball名称
    private string NowBuyName;

	// Use this for initialization
	void Start () {
        // Each button forwards to a private wrapper that invokes the matching OrderCallback. The
        // delegate fields are read at click time, so they may be assigned after Start, but a click
        // while one is still null throws NullReferenceException.
        btn_CloseView.onClick.AddListener(CloseView);
        btn_Ball.onClick.AddListener(Ball);
        btn_Kuang.onClick.AddListener(Kuang);
        btn_Spray.onClick.AddListener(Spray);
        btn_All.onClick.AddListener(All);
        btn_Draw.onClick.AddListener(Draw);
        btn_Awourd.onClick.AddListener(Awourd);
        btn_VIP.onClick.AddListener(VIP);
        btn_CloseBuyPage.onClick.AddListener(CloseBuyPageFunc);
        btn_YesButton.onClick.AddListener(YesButtonFunc);
        // Start sets the Ball/All combination, and NowOpen below is looked up with the same
        // "BallAll" name so that AddBallItem fills the matching panel. Start toggles no panel's
        // active state, so the scene itself decides which panels are visible until OpenPanel first
        // switches.
        firstName = "Ball";
        secondName = "All";
        totalName = firstName + secondName;
        // PanelPoolList is rebuilt from PanelPool's direct children only, not nested objects.
        // Panels are later found by GameObject name, so every key totalName can take needs a child
        // of exactly that name; if none matches, Find returns null and the next SetActive or
        // transform access throws.
        if(PanelPoolList.Count!=0)
        {
            PanelPoolList.Clear();
        }
        for(int i=0;i<PanelPool.transform.childCount;i++)
        {
            PanelPoolList.Add(PanelPool.transform.GetChild(i).gameObject);
        }
        NowOpen = PanelPoolList.Find((GameObject e) => { return e.name == "BallAll"; });
        // The catalogue lists come from the GameManager singleton, so it must have loaded them
        // before this Start runs; AddBallItem indexes BallList directly right after.
        BallList = MonoSingleton<GameManager>.Instance.ReadBallList;
        KuangList = MonoSingleton<GameManager>.Instance.ReadKuangList;
        SprayList = MonoSingleton<GameManager>.Instance.ReadSprayList;
        // All twelve tile lists are created before the first AddBallItem call because AddBallItem
        // appends to them, and the *RightShow methods loop over every list of a category,
        // including those of panels never opened.
        BallAllObj = new List<GameObject>();
        BallDrawObj = new List<GameObject>();
        BallAwardObj = new List<GameObject>();
        BallVipObj = new List<GameObject>();
        KuangAllObj = new List<GameObject>();
        KuangDrawObj = new List<GameObject>();
        KuangAwardObj = new List<GameObject>();
        KuangVipObj = new List<GameObject>();
        SprayAllObj = new List<GameObject>();
        SprayDrawObj = new List<GameObject>();
        SprayAwardObj = new List<GameObject>();
        SprayVipObj = new List<GameObject>();
        // Fills only the BallAll panel now; the other panels are filled lazily by OpenPanel.
        AddBallItem();
	}

    private void CloseView()
    {
        OnClickCloseView();
    }

    private void Ball()
    {
        OnClickBall();
    }

    private void Kuang()
    {
        OnClickKuang();
    }

    private void Spray()
    {
        OnClickSpray();
    }

    private void All()
    {
        OnClickAll();
    }

    private void Draw()
    {
        OnClickDraw();
    }

    private void Awourd()
    {
        OnClickAwourd();
    }

    private void VIP()
    {
        OnClickVIP();
    }

    private void CloseBuyPageFunc()
    {
        OnClickCloseBuyPage();
    }

    /// <summary>
    /// The purchase confirmation is only forwarded here; this class changes no saved purchase data
    /// until FreshHaveBuy is called.
    /// </summary>
    private void YesButtonFunc()
    {
        OnClickYesButton();
    }

    /// <summary>
    /// Switches the visible panel to the one named firstName + secondName, so those fields must be
    /// set before the call. When the key equals the open panel's name nothing happens, so repeated
    /// clicks on the active tab neither rebuild tiles nor reset scrolling. Otherwise the old panel
    /// is hidden before NowOpen moves, and AddBallItem fills the new panel only if its content is
    /// still empty: going from Ball/All to Kuang/All fills KuangAll on the first visit and only
    /// shows it on later visits.
    /// </summary>
    public void OpenPanel()
    {
        totalName = firstName + secondName;
        if (totalName!=NowOpen.name)
        {
            NowOpen.SetActive(false);
            NowOpen = PanelPoolList.Find((GameObject e) => { return e.name == totalName; });
            NowOpen.SetActive(true);
            AddBallItem();
        }
    }

    /// <summary>
    /// Builds the item tiles of the panel in NowOpen under its "Viewport/Content" child, choosing
    /// the data set and prefab from totalName. The childCount check makes this run at most once per
    /// panel: any child already under Content, even one placed in the scene, stops the whole fill.
    /// Every tile is named after its item, and ChangeSprite, the *RightShow methods and
    /// FreshHaveBuy use that name to find its data again. An unknown key falls to the default case
    /// and creates nothing.
    /// </summary>
    private void AddBallItem()
    {
        GameObject go = NowOpen.transform.Find("Viewport/Content").gameObject;
        if(go.transform.childCount==0)
        {
            switch(totalName)
            {
                // BallAll shows BallList entries 100 to 107 first and then entries 0 to 99, so
                // BallList must hold at least 108 entries; any entry past index 107 is not shown
                // on this panel.
                case "BallAll":
                    for (int i = 100; i < 108; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/BallItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = BallList[i].BallName;
                        // These eight tiles hide the shared "Ball" image and show a child named
                        // after the ball instead, so the BallItem prefab must contain a child for
                        // each of those names. ChangeSprite reads such a named child, rather than
                        // "Ball", for entries whose YT is "Active".
                        obj.transform.Find("Ball").gameObject.SetActive(false);
                        obj.transform.Find(obj.name).gameObject.SetActive(true);
                        obj.GetComponent<BallItemScript>().Compute();
                        OpenImage(BallList[i].YT, obj.transform);
                        // Only the ball saved in SaveData.BallSprite gets the "Right" marker and
                        // StartIenum(true). If that ball is in HaveGetBalBall with Status 2, the
                        // status is reset to 0 here, before the New check below, so the equipped
                        // ball never shows its New badge.
                        if (BallList[i].BallName == SaveData.Instance.BallSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                            obj.GetComponent<BallItemScript>().StartIenum(true);
                            if(SaveData.Instance.HaveGetBalBall.Find((Ball e)=> { return e.BallName == BallList[i].BallName; })!=null)
                            {
                                if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }).Status == 2)
                                {
                                    SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }).Status = 0;
                                }
                            }
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        // Any other owned ball whose saved Status is 2 shows its "New" child. The
                        // status is not changed here, so the badge stays until BallRightShow
                        // resets it when that ball is selected.
                        if(SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }) !=null)
                        {
                            Ball aaa = SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; });
                            if(aaa.Status==2)
                            {
                                obj.transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                        BallAllObj.Add(obj);
                        AddClick(obj);
                    }
                    for (int i = 0; i < 100; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/BallItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = BallList[i].BallName;
                        // The remaining 100 balls use the shared "Ball" image, loaded from
                        // Resources at Prefabs/Ball/<BallName>; when no such sprite exists
                        // Resources.Load returns null and the image is simply left without a
                        // sprite.
                        obj.transform.Find("Ball").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" +BallList[i].BallName);
                        obj.GetComponent<BallItemScript>().Compute();
                        OpenImage(BallList[i].YT, obj.transform);
                        if (BallList[i].BallName == SaveData.Instance.BallSprite)
                        {

                            obj.transform.Find("Right").gameObject.SetActive(true);
                            obj.GetComponent<BallItemScript>().StartIenum(true);
                            if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }) != null)
                            {
                                if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }).Status == 2)
                                {
                                    SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }).Status = 0;
                                }
                            }
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; }) != null)
                        {
                            Ball aaa = SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallList[i].BallName; });
                            if (aaa.Status == 2)
                            {
                                obj.transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                        BallAllObj.Add(obj);
                        AddClick(obj);
                    }
                    // Scrolls toward the first ball with Status 2, if there is one. ball2[0] is
                    // the first such entry in HaveGetBalBall order, not in tile order, and when
                    // that ball has no tile on this panel the content is left where it is.
                    if(SaveData.Instance.HaveGetBalBall.FindAll(e=>e.Status==2).Count !=0)
                    {
                        ball2 = SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2);
                        if(BallAllObj.Find(e=>e.name == ball2[0].BallName)!=null)
                        {
                            ggg = BallAllObj.Find(e => e.name == ball2[0].BallName);
                            // If the tiles are the only children of Content, the sibling index
                            // follows creation order, so on BallAll the eight tiles from indices
                            // 100 to 107 come first and BallList[0] sits at sibling 8.
                            NowN = ggg.transform.GetSiblingIndex();
                            Debug.LogError(NowN);
                            // The content's y comes from the tile index by integer division by 3
                            // at 400 units per step: sibling 10 gives 10 / 3 = 3 and y = 1200,
                            // while siblings 9, 10 and 11 all land on the same y. x is copied from
                            // localPosition, and the z of the Vector3 is dropped when it converts
                            // to the Vector2 anchoredPosition.
                            go.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(go.transform.localPosition.x, (NowN / 3) * 400, go.transform.localPosition.z);
                        }
                    }
                    break;
                // BallDraw lists every entry whose Classify is "draw", in catalogue order, and all
                // of them use the shared "Ball" image.
                case "BallDraw":
                    BallDrawList = BallList.FindAll(e=>e.Classify=="draw");
                    for (int i = 0; i < BallDrawList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/BallItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = BallDrawList[i].BallName;
                        obj.transform.Find("Ball").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" +BallDrawList[i].BallName);
                        obj.GetComponent<BallItemScript>().Compute();
                        OpenImage(BallDrawList[i].YT, obj.transform);
                        if (BallDrawList[i].BallName == SaveData.Instance.BallSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                            obj.GetComponent<BallItemScript>().StartIenum(true);
                            if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawList[i].BallName; }) != null)
                            {
                               if(SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawList[i].BallName; }).Status == 2)
                                {
                                    SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawList[i].BallName; }).Status = 0;
                                }
                            }
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawList[i].BallName; }) != null)
                        {
                            Ball aaa = SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawList[i].BallName; });
                            if (aaa.Status == 2)
                            {
                                obj.transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                        BallDrawObj.Add(obj);
                        AddClick(obj);
                    }
                    if (SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2).Count != 0)
                    {
                        ball2 = SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2);
                        if (BallDrawObj.Find(e => e.name == ball2[0].BallName) != null)
                        {
                            ggg = BallDrawObj.Find(e => e.name == ball2[0].BallName);
                            NowN = ggg.transform.GetSiblingIndex();
                            Debug.LogError(NowN);
                            go.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(go.transform.localPosition.x, (NowN / 3) * 400, go.transform.localPosition.z);
                        }
                    }
                    // Because this call sits inside the empty-content guard, logDrawButtonEvent(1)
                    // is sent only the first time the Draw ball panel is filled during this view's
                    // lifetime, not on every visit.
                    MonoSingleton<GameManager>.Instance.logDrawButtonEvent(1);
                    break;
                case "BallAwourd":
                    BallAwardList = BallList.FindAll(e=>e.Classify=="award");
                    // The last eight award entries are shown first, using the named-child image
                    // like BallAll's first eight tiles, and then the rest in order. With 20 award
                    // entries the first loop covers indices 12 to 19 and the second loop 0 to 11.
                    // With fewer than eight entries the start index is negative and the indexer
                    // throws ArgumentOutOfRangeException.
                    for (int i = BallAwardList.Count-8; i < BallAwardList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/BallItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = BallAwardList[i].BallName;
                        obj.transform.Find("Ball").gameObject.SetActive(false);
                        obj.transform.Find(obj.name).gameObject.SetActive(true);
                        obj.GetComponent<BallItemScript>().Compute();
                        OpenImage(BallAwardList[i].YT, obj.transform);
                        if (BallAwardList[i].BallName == SaveData.Instance.BallSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                            obj.GetComponent<BallItemScript>().StartIenum(true);
                            if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }) != null)
                            {
                                if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }).Status == 2)
                                {
                                    SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }).Status = 0;
                                }
                            }
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }) != null)
                        {
                            Ball aaa = SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; });
                            if (aaa.Status == 2)
                            {
                                obj.transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                        BallAwardObj.Add(obj);
                        AddClick(obj);
                    }
                    // Stopping at Count - 8 ends this loop right before the entries already shown
                    // above, so no award ball gets two tiles on this panel.
                    for (int i = 0; i < BallAwardList.Count - 8; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/BallItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = BallAwardList[i].BallName;
                        obj.transform.Find("Ball").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" + BallAwardList[i].BallName);
                        obj.GetComponent<BallItemScript>().Compute();
                        OpenImage(BallAwardList[i].YT, obj.transform);
                        if (BallAwardList[i].BallName == SaveData.Instance.BallSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                            obj.GetComponent<BallItemScript>().StartIenum(true);
                            if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }) != null)
                            {
                                if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }).Status == 2)
                                {
                                    SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }).Status = 0;
                                }
                            }
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; }) != null)
                        {
                            Ball aaa = SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardList[i].BallName; });
                            if (aaa.Status == 2)
                            {
                                obj.transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                        BallAwardObj.Add(obj);
                        AddClick(obj);
                    }
                    if (SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2).Count != 0)
                    {
                        ball2 = SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2);
                        if (BallAwardObj.Find(e => e.name == ball2[0].BallName) != null)
                        {
                            ggg = BallAwardObj.Find(e => e.name == ball2[0].BallName);
                            NowN = ggg.transform.GetSiblingIndex();
                            Debug.LogError(NowN);
                            go.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(go.transform.localPosition.x, (NowN / 3) * 400, go.transform.localPosition.z);
                        }
                    }
                    break;
                // BallVIP follows the BallDraw pattern for Classify "vip", but without the
                // logDrawButtonEvent call.
                case "BallVIP":
                    BallVipList = BallList.FindAll(e=>e.Classify=="vip");
                    for (int i = 0; i < BallVipList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/BallItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = BallVipList[i].BallName;
                        obj.transform.Find("Ball").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" +BallVipList[i].BallName);
                        obj.GetComponent<BallItemScript>().Compute();
                        OpenImage(BallVipList[i].YT, obj.transform);
                        if (BallVipList[i].BallName == SaveData.Instance.BallSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                            obj.GetComponent<BallItemScript>().StartIenum(true);
                            if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipList[i].BallName; }) != null)
                            {
                                if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipList[i].BallName; }).Status == 2)
                                {
                                    SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipList[i].BallName; }).Status = 0;
                                }
                            }
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipList[i].BallName; }) != null)
                        {
                            Ball aaa = SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipList[i].BallName; });
                            if (aaa.Status == 2)
                            {
                                obj.transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                        BallVipObj.Add(obj);
                        AddClick(obj);
                    }
                    if (SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2).Count != 0)
                    {
                        ball2 = SaveData.Instance.HaveGetBalBall.FindAll(e => e.Status == 2);
                        if (BallVipObj.Find(e => e.name == ball2[0].BallName) != null)
                        {
                            ggg = BallVipObj.Find(e => e.name == ball2[0].BallName);
                            NowN = ggg.transform.GetSiblingIndex();
                            Debug.LogError(NowN);
                            go.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(go.transform.localPosition.x, (NowN / 3) * 400, go.transform.localPosition.z);
                        }
                    }
                    break;
                // Kuang panels use the KuangItem prefab and compare against SaveData.KuangSprite;
                // they have no New badge, no status handling and no scroll step.
                case "KuangAll":
                    for (int i = 0; i < KuangList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/KuangItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = KuangList[i].KuangName;
                        // Each Kuang tile gets two sprites named after the item: the "Ban" image
                        // from Prefabs/Ban and the nested "Ban/Kuang" image from Prefabs/Kuang.
                        // ChangeSprite decides whether a Kuang tile can be chosen from the "Ban"
                        // image's alpha only.
                        obj.transform.Find("Ban").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ban/" +KuangList[i].KuangName);
                        obj.transform.Find("Ban/Kuang").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" + KuangList[i].KuangName);
                        obj.GetComponent<KuangItemScript>().Compute();
                        OpenImage(KuangList[i].YT, obj.transform);
                        KuangAllObj.Add(obj);
                        if (KuangList[i].KuangName == SaveData.Instance.KuangSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                case "KuangDraw":
                    KuangDrawList = KuangList.FindAll(e => e.Classify == "draw");
                    for (int i = 0; i < KuangDrawList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/KuangItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = KuangDrawList[i].KuangName;
                        obj.transform.Find("Ban").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ban/" +KuangDrawList[i].KuangName);
                        obj.transform.Find("Ban/Kuang").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" +KuangDrawList[i].KuangName);
                        obj.GetComponent<KuangItemScript>().Compute();
                        OpenImage(KuangDrawList[i].YT, obj.transform);
                        KuangDrawObj.Add(obj);
                        if (KuangDrawList[i].KuangName == SaveData.Instance.KuangSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                case "KuangAwourd":
                    KuangAwardList = KuangList.FindAll(e => e.Classify == "award");
                    for (int i = 0; i < KuangAwardList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/KuangItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = KuangAwardList[i].KuangName;
                        obj.transform.Find("Ban").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ban/" +KuangAwardList[i].KuangName);
                        obj.transform.Find("Ban/Kuang").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" +KuangAwardList[i].KuangName);
                        obj.GetComponent<KuangItemScript>().Compute();
                        OpenImage(KuangAwardList[i].YT, obj.transform);
                        KuangAwardObj.Add(obj);
                        if (KuangAwardList[i].KuangName == SaveData.Instance.KuangSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                case "KuangVIP":
                    KuangVipList = KuangList.FindAll(e => e.Classify == "vip");
                    for (int i = 0; i < KuangVipList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/KuangItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = KuangVipList[i].KuangName;
                        obj.transform.Find("Ban").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ban/" +KuangVipList[i].KuangName);
                        obj.transform.Find("Ban/Kuang").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Kuang/" + KuangVipList[i].KuangName);
                        obj.GetComponent<KuangItemScript>().Compute();
                        OpenImage(KuangVipList[i].YT, obj.transform);
                        KuangVipObj.Add(obj);
                        if (KuangVipList[i].KuangName == SaveData.Instance.KuangSprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                // Spray panels follow the Kuang pattern with the SprayItem prefab, a single
                // "Spray" image from Prefabs/Spray, and SaveData.SpraySprite as the current
                // choice.
                case "SprayAll":
                    Debug.LogError(SprayList.Count);
                    for (int i = 0; i < SprayList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/SprayItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = SprayList[i].SprayName;
                        obj.transform.Find("Spray").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Spray/" + SprayList[i].SprayName);
                        obj.GetComponent<SprayItemScript>().Compute();
                        OpenImage(SprayList[i].YT, obj.transform);
                        SprayAllObj.Add(obj);
                        if (SprayList[i].SprayName == SaveData.Instance.SpraySprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                case "SprayDraw":
                    SprayDrawList = SprayList.FindAll(e => e.Classify == "draw");
                    for (int i = 0; i < SprayDrawList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/SprayItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = SprayDrawList[i].SprayName;
                        obj.transform.Find("Spray").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Spray/" + SprayDrawList[i].SprayName);
                        obj.GetComponent<SprayItemScript>().Compute();
                        OpenImage(SprayDrawList[i].YT, obj.transform);
                        SprayDrawObj.Add(obj);
                        if (SprayDrawList[i].SprayName == SaveData.Instance.SpraySprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                case "SprayAwourd":
                    SprayAwardList = SprayList.FindAll(e => e.Classify == "award");
                    for (int i = 0; i < SprayAwardList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/SprayItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = SprayAwardList[i].SprayName;
                        obj.transform.Find("Spray").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Spray/" + SprayAwardList[i].SprayName);
                        obj.GetComponent<SprayItemScript>().Compute();
                        OpenImage(SprayAwardList[i].YT, obj.transform);
                        SprayAwardObj.Add(obj);
                        if (SprayAwardList[i].SprayName == SaveData.Instance.SpraySprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                case "SprayVIP":
                    SprayVipList = SprayList.FindAll(e => e.Classify == "vip");
                    for (int i = 0; i < SprayVipList.Count; i++)
                    {
                        GameObject ggo = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Item/SprayItem");
                        GameObject obj = GameManager.InstantiateGameObject(go, ggo);
                        obj.name = SprayVipList[i].SprayName;
                        obj.transform.Find("Spray").GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Spray/" +  SprayVipList[i].SprayName);
                        obj.GetComponent<SprayItemScript>().Compute();
                        OpenImage(SprayVipList[i].YT, obj.transform);
                        SprayVipObj.Add(obj);
                        if (SprayVipList[i].SprayName == SaveData.Instance.SpraySprite)
                        {
                            obj.transform.Find("Right").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.Find("Right").gameObject.SetActive(false);
                        }
                        AddClick(obj);
                    }
                    break;
                default:break;
            }
        }
    }

    /// <summary>
    /// Turns on one badge child of tile t chosen by the code a: "R", "L", "M", "C", "V", "F" and
    /// "B" map to "&lt;code&gt;Image", and "Active" maps to "ActiveImage". It only ever activates,
    /// so a badge the prefab already has active stays visible. Any other value, including null,
    /// shows none. The matching child must exist, or Find returns null and SetActive throws.
    /// </summary>
    private void OpenImage(string a,Transform t)
    {
        switch(a)
        {
            case "R":
                t.Find("RImage").gameObject.SetActive(true);
                break;
            case "L":
                t.Find("LImage").gameObject.SetActive(true);
                break;
            case "M":
                t.Find("MImage").gameObject.SetActive(true);
                break;
            case "C":
                t.Find("CImage").gameObject.SetActive(true);
                break;
            case "V":
                t.Find("VImage").gameObject.SetActive(true);
                break;
            case "F":
                t.Find("FImage").gameObject.SetActive(true);
                break;
            case "B":
                t.Find("BImage").gameObject.SetActive(true);
                break;
            case "Active":
                t.Find("ActiveImage").gameObject.SetActive(true);
                break;
            default:break;
        }
    }

    /// <summary>
    /// Hooks the tile's "Button" child to ChangeSprite. The listener takes no argument, so
    /// ChangeSprite has to recover the tile through the event system, which depends on "Button"
    /// being a direct child of the tile root. Listeners are only ever added, so calling this twice
    /// on one tile runs ChangeSprite twice per click.
    /// </summary>
    private void AddClick(GameObject go)
    {
        go.transform.Find("Button").GetComponent<Button>().onClick.AddListener(ChangeSprite);
    }

    /// <summary>
    /// Handles a click on any tile. The clicked Button is read from
    /// EventSystem.current.currentSelectedGameObject, so this depends on the click having made that
    /// button the selected object; its parent is taken as the tile, whose name is the item name. A
    /// tile whose checked image is not fully opaque, meaning an alpha other than exactly 1f, cannot
    /// be chosen. For the rest, totalName picks the handler: every Ball key goes to BallRightShow,
    /// every Kuang key to KuangRightShow and every Spray key to SprayRightShow.
    /// </summary>
    private void ChangeSprite()
    {
        GameObject actuall;
        actuall = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
        Debug.LogError(actuall.name);
        string spriteString = actuall.name;
        // The keys are built so that each contains only one of "Ball", "Kuang" or "Spray", so the
        // order of these Contains tests does not change which branch runs.
        if(totalName.Contains("Ball"))
        {
            //如果为锁住球体，则弹出购买界面，否则直接加载球体
            if (BallList.Find((Ball e) => { return e.BallName == spriteString; }).YT == "Active")
            {
                // For entries whose YT is "Active" the tile shows the child named after the ball,
                // so that child's alpha is what gets checked. Such a ball that fails the check is
                // simply ignored and never opens the buy page.
                if(actuall.transform.Find(spriteString).GetComponent<Image>().color.a !=1f)
                {
                    return;
                }
            }
            else
            {
                // Other balls are judged by the shared "Ball" image. When it is not fully opaque
                // and the entry's KG differs from 1, KG is passed to ShowBuyPage as the amount
                // shown in text_Money. When KG equals 1, nothing happens. Either way the click
                // ends here, so a ball in this state is never equipped straight from a click.
                if (actuall.transform.Find("Ball").GetComponent<Image>().color.a != 1f)
                {
                    if (BallList.Find((Ball e) => { return e.BallName == spriteString; }).KG != 1)
                    {
                        Ball actualltt = BallList.Find((Ball e) => { return e.BallName == spriteString; });
                        ShowBuyPage(actualltt.KG, actualltt.BallName);
                        // NowBuyName is written after the page opens. It keeps the last ball
                        // offered even if the page is closed without buying, and FreshHaveBuy acts
                        // on whatever it holds.
                        NowBuyName = spriteString;
                    }
                    return;
                }
            }
        }
        else if(totalName.Contains("Kuang"))
        {
            // Kuang tiles are judged by the "Ban" image alone; the nested Kuang image's alpha is
            // not checked.
            if(actuall.transform.Find("Ban").GetComponent<Image>().color.a !=1f)
            {
                return;
            }
        }
        else if(totalName.Contains("Spray"))
        {
            if(actuall.transform.Find("Spray").GetComponent<Image>().color.a !=1f)
            {
                return;
            }
        }
        Debug.LogError("zhixingle ");
        // Reached only for a tile that passed its check. The same name can also mark tiles on
        // other panels of that category, since each *RightShow method walks all four lists of its
        // category.
        switch (totalName)
        {
            case "BallAll":
                BallRightShow(spriteString);
                break;
            case "BallDraw":
                BallRightShow(spriteString);
                break;
            case "BallAwourd":
                BallRightShow(spriteString);
                break;
            case "BallVIP":
                BallRightShow(spriteString);
                break;
            case "KuangAll":
                KuangRightShow(spriteString);
                break;
            case "KuangDraw":
                KuangRightShow(spriteString);
                break;
            case "KuangAwourd":
                KuangRightShow(spriteString);
                break;
            case "KuangVIP":
                KuangRightShow(spriteString);
                break;
            case "SprayAll":
                SprayRightShow(spriteString);
                break;
            case "SprayDraw":
                SprayRightShow(spriteString);
                break;
            case "SprayAwourd":
                SprayRightShow(spriteString);
                break;
            case "SprayVIP":
                SprayRightShow(spriteString);
                break;
            default:break;
        }
    }

    
    /// <summary>
    /// Makes ball a the current choice in SaveData.BallSprite and updates the ball tiles on all
    /// four ball panels, so a ball present on both All and Draw is marked on both. Choosing the
    /// ball already saved returns at once and leaves the tiles untouched. Panels not yet built need
    /// no update here, because AddBallItem reads BallSprite when it creates their tiles.
    /// </summary>
    private void BallRightShow(string a)
    {
        if(SaveData.Instance.BallSprite == a)
        {
            return;
        }
        SaveData.Instance.BallSprite = a;
        for (int i=0;i<BallAllObj.Count;i++)
        {
            // Clearing comes before the match test in the same pass, so a chosen tile that was
            // already marked is switched off and then straight back on; with unique names, each
            // panel ends with at most one marked tile.
            if(BallAllObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                BallAllObj[i].transform.Find("Right").gameObject.SetActive(false);
                BallAllObj[i].GetComponent<BallItemScript>().StartIenum(false);
            }
            if(BallAllObj[i].name == SaveData.Instance.BallSprite)
            {
                BallAllObj[i].transform.Find("Right").gameObject.SetActive(true);
                BallAllObj[i].GetComponent<BallItemScript>().StartIenum(true);
                // Selecting a tile clears its New badge and resets a Status of 2 to 0, so panels
                // built later do not show the badge either. If the ball appears on two panels, the
                // first list resets the status and the second only hides its own badge.
                if(BallAllObj[i].transform.Find("New").gameObject.activeSelf)
                {
                    BallAllObj[i].transform.Find("New").gameObject.SetActive(false);
                    if(SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAllObj[i].name; }) != null)
                    {
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAllObj[i].name; }).Status == 2)
                        {
                            SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAllObj[i].name; }).Status = 0;
                        }
                    }
                }
            }
        }
        for (int i = 0; i < BallDrawObj.Count; i++)
        {
            if (BallDrawObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                BallDrawObj[i].transform.Find("Right").gameObject.SetActive(false);
                BallDrawObj[i].GetComponent<BallItemScript>().StartIenum(false);
            }
            if (BallDrawObj[i].name == SaveData.Instance.BallSprite)
            {
                BallDrawObj[i].transform.Find("Right").gameObject.SetActive(true);
                BallDrawObj[i].GetComponent<BallItemScript>().StartIenum(true);
                if (BallDrawObj[i].transform.Find("New").gameObject.activeSelf)
                {
                    BallDrawObj[i].transform.Find("New").gameObject.SetActive(false);
                    if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawObj[i].name; }) != null)
                    {
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawObj[i].name; }).Status == 2)
                        {
                            SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawObj[i].name; }).Status = 0;
                        }
                    }
                }
            }
        }
        for (int i = 0; i < BallAwardObj.Count; i++)
        {
            if (BallAwardObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                BallAwardObj[i].transform.Find("Right").gameObject.SetActive(false);
                BallAwardObj[i].GetComponent<BallItemScript>().StartIenum(false);
            }
            if (BallAwardObj[i].name == SaveData.Instance.BallSprite)
            {
                BallAwardObj[i].transform.Find("Right").gameObject.SetActive(true);
                BallAwardObj[i].GetComponent<BallItemScript>().StartIenum(true);
                if (BallAwardObj[i].transform.Find("New").gameObject.activeSelf)
                {
                    BallAwardObj[i].transform.Find("New").gameObject.SetActive(false);
                    if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardObj[i].name; }) != null)
                    {
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardObj[i].name; }).Status == 2)
                        {
                            SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAwardObj[i].name; }).Status = 0;
                        }
                    }
                }
            }
        }
        for (int i = 0; i < BallVipObj.Count; i++)
        {
            if (BallVipObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                BallVipObj[i].transform.Find("Right").gameObject.SetActive(false);
                BallVipObj[i].GetComponent<BallItemScript>().StartIenum(false);
            }
            if (BallVipObj[i].name == SaveData.Instance.BallSprite)
            {
                BallVipObj[i].transform.Find("Right").gameObject.SetActive(true);
                BallVipObj[i].GetComponent<BallItemScript>().StartIenum(true);
                if (BallVipObj[i].transform.Find("New").gameObject.activeSelf)
                {
                    BallVipObj[i].transform.Find("New").gameObject.SetActive(false);
                    if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipObj[i].name; }) != null)
                    {
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipObj[i].name; }).Status == 2)
                        {
                            SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallVipObj[i].name; }).Status = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as BallRightShow for Kuang tiles, saving to SaveData.KuangSprite and moving
    /// only the "Right" marker, with no StartIenum call and no New handling.
    /// </summary>
    private void KuangRightShow(string a)
    {
        if (SaveData.Instance.KuangSprite == a)
        {
            return;
        }
        SaveData.Instance.KuangSprite = a;
        for (int i = 0; i < KuangAllObj.Count; i++)
        {
            if (KuangAllObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                KuangAllObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (KuangAllObj[i].name == SaveData.Instance.KuangSprite)
            {
                KuangAllObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < KuangDrawObj.Count; i++)
        {
            if (KuangDrawObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                KuangDrawObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (KuangDrawObj[i].name == SaveData.Instance.KuangSprite)
            {
                KuangDrawObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < KuangAwardObj.Count; i++)
        {
            if (KuangAwardObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                KuangAwardObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (KuangAwardObj[i].name == SaveData.Instance.KuangSprite)
            {
                KuangAwardObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < KuangVipObj.Count; i++)
        {
            if (KuangVipObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                KuangVipObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (KuangVipObj[i].name == SaveData.Instance.KuangSprite)
            {
                KuangVipObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Spray counterpart of KuangRightShow, saving to SaveData.SpraySprite.
    /// </summary>
    private void SprayRightShow(string a)
    {
        if (SaveData.Instance.SpraySprite == a)
        {
            return;
        }
        SaveData.Instance.SpraySprite = a;
        for (int i = 0; i < SprayAllObj.Count; i++)
        {
            if (SprayAllObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                SprayAllObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (SprayAllObj[i].name == SaveData.Instance.SpraySprite)
            {
                SprayAllObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < SprayDrawObj.Count; i++)
        {
            if (SprayDrawObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                SprayDrawObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (SprayDrawObj[i].name == SaveData.Instance.SpraySprite)
            {
                SprayDrawObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < SprayAwardObj.Count; i++)
        {
            if (SprayAwardObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                SprayAwardObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (SprayAwardObj[i].name == SaveData.Instance.SpraySprite)
            {
                SprayAwardObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < SprayVipObj.Count; i++)
        {
            if (SprayVipObj[i].transform.Find("Right").gameObject.activeSelf)
            {
                SprayVipObj[i].transform.Find("Right").gameObject.SetActive(false);
            }
            if (SprayVipObj[i].name == SaveData.Instance.SpraySprite)
            {
                SprayVipObj[i].transform.Find("Right").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Prepares and shows the buy page for ball name at amount money. money.ToString() follows the
    /// current culture's number format, so 2.5 can appear as "2,5" on some devices. The sprite
    /// comes from Prefabs/Ball/&lt;name&gt;. The page opens with the confirm button visible and the
    /// check image hidden, whatever state it was left in.
    /// </summary>
    private void ShowBuyPage(float money, string name)
    {
        text_Money.text = money.ToString();
        BallImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Prefabs/Ball/" + name);
        if(YesImage.activeSelf)
        {
            YesImage.SetActive(false);
        }
        if(!btn_YesButton.gameObject.activeSelf)
        {
            btn_YesButton.gameObject.SetActive(true);
        }
        BuyPage.SetActive(true);
    }

    /// <summary>
    /// Starts the delayed close of the buy page as a coroutine on this component.
    /// </summary>
    public void StartIenumClose()
    {
        StartCoroutine(IenumClose());
    }

    /// <summary>
    /// Waits two seconds of scaled game time, so a Time.timeScale of 0 holds the page open, and
    /// then hides BuyPage if it is still active. Deactivating this view's GameObject before then
    /// stops the coroutine, and the page stays as it was.
    /// </summary>
    IEnumerator IenumClose()
    {
        yield return new WaitForSeconds(2f);
        if(BuyPage.activeSelf)
        {
            BuyPage.SetActive(false);
        }
    }

    /// <summary>
    /// Updates the screen after a purchase of the ball stored in NowBuyName. Only the All and Draw
    /// ball tiles are refreshed; the tile is marked selected, its image and "CImage" are set to
    /// full white, and a status of 2 is cleared to 0. BallRightShow then moves the selection to it,
    /// clearing the previous ball's mark.
    /// </summary>
    public void FreshHaveBuy()
    {
        // The Count checks skip loops that would not run anyway, since an unopened panel's list is
        // empty. The name match relies on tiles being named after BallName, and the tile must have
        // a "CImage" child, because Find returning null would make GetComponent throw.
        if(BallAllObj.Count>0)
        {
            for (int i = 0; i < BallAllObj.Count; i++)
            {
                if (BallAllObj[i].name == NowBuyName)
                {
                    BallAllObj[i].transform.Find("Right").gameObject.SetActive(true);
                    BallAllObj[i].GetComponent<BallItemScript>().StartIenum(true);
                    // Setting both images to opaque white is what lets ChangeSprite treat this
                    // tile as available from now on, since it checks for an alpha of exactly 1.
                    BallAllObj[i].transform.Find("Ball").GetComponent<Image>().color = Color.white;
                    BallAllObj[i].transform.Find("CImage").GetComponent<Image>().color = Color.white;
                    if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAllObj[i].name; }) != null)
                    {
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAllObj[i].name; }).Status == 2)
                        {
                            SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallAllObj[i].name; }).Status = 0;
                        }
                    }
                }
            }
        }
        if(BallDrawObj.Count>0)
        {
            for (int i = 0; i < BallDrawObj.Count; i++)
            {
                if (BallDrawObj[i].name == NowBuyName)
                {
                    BallDrawObj[i].transform.Find("Right").gameObject.SetActive(true);
                    BallDrawObj[i].GetComponent<BallItemScript>().StartIenum(true);
                    BallDrawObj[i].transform.Find("Ball").GetComponent<Image>().color = Color.white;
                    BallDrawObj[i].transform.Find("CImage").GetComponent<Image>().color = Color.white;
                    if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawObj[i].name; }) != null)
                    {
                        if (SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawObj[i].name; }).Status == 2)
                        {
                            SaveData.Instance.HaveGetBalBall.Find((Ball e) => { return e.BallName == BallDrawObj[i].name; }).Status = 0;
                        }
                    }
                }
            }
        }
        // The bought ball is appended to both saved collections only after the tile loops, so
        // those loops find it in HaveGetBalBall only if it was already there. Neither Add checks
        // for an existing entry, and the object added is the one BallList.Find returns.
        SaveData.Instance.HaveGetBall.Add(NowBuyName);
        SaveData.Instance.HaveGetBalBall.Add(BallList.Find((Ball e) => { return e.BallName == NowBuyName; }));
        // If the bought ball was already the saved BallSprite, BallRightShow returns at once and
        // the marks set above stay as they are.
        BallRightShow(NowBuyName);
    }

}

/*
 * Keeps the game's shared state on one singleton: gameplay flags and counters, the data tables
 * that DataManager fills in Start, and subsets filtered from them. Start loads every table first,
 * then derives the "C" lists, brings saved mission progress and owned balls in line with the
 * mission and ball tables, and starts the AppsFlyer and Facebook SDKs. The other methods are
 * called from elsewhere. Pause and Continue drive Time.timeScale and audio together, and ComputeGl
 * turns level and purchase state into a bonus value. The log methods send Facebook app events, and
 * the ad and share methods pace interstitials and post a screenshot.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class GameManager : MonoSingleton<GameManager>
{

    public bool CanShot;//是否能发射
    public int Score;//分数
    public bool CanAddGrade;//引入分数
    public int EveryAdd;//每次加分数
    public bool TimeStartTime;
    public bool IsPause;//暂停
    public string GameMode;
    public bool CanClick = true;

    /// <summary>
    /// DataManager fills this list in Start. FindAll then replaces each Cj list below with a new
    /// list of the entries whose YT is "C".
    /// </summary>
    public List<Ball> ReadBallList = new List<Ball>();//球
    public List<Ball> CjBallList = new List<Ball>();
    public List<Kuang> ReadKuangList = new List<Kuang>();//框
    public List<Kuang> CjKuangList = new List<Kuang>();
    public List<Spray> ReadSprayList = new List<Spray>();//喷漆
    public List<Spray> CjSprayList = new List<Spray>();
    public List<LevelC> ReadLevelList = new List<LevelC>();//度
    public List<SignIn> ReadSignInList = new List<SignIn>();//签到类
    /// <summary>
    /// Indexed in step with SaveData.MissionStatus: entry i of that list holds the status of
    /// mission i in this table.
    /// </summary>
    public List<Mission> ReadMissionList = new List<Mission>();//任务列表

    public List<RanMission> ReadRanMissionList = new List<RanMission>();
    public List<BColor> ReadBallColorList = new List<BColor>();
    public List<DailyMission> ReadDailyMissionList = new List<DailyMission>();
    public List<Story> ReadStoryList = new List<Story>();


    public int nowWhitchBall;//现在足球等级

    public bool AnotherPanel;//其他界面打开时（商店，主动物品等），主界面不能动


    /// <summary>
    /// Start copies SaveData.LevelPoint into this field; AddLastScore later changes the saved value
    /// but not this copy.
    /// </summary>
    public int NowLevelPoint;
    public bool CanMove;

    public int MoveNum;

    public float XNum;
    /// <summary>
    /// Every ComputeGl call overwrites this from SaveData.HaveBuy, so a value assigned here
    /// directly lasts only until the next call.
    /// </summary>
    public float VipXnum;

    public int ReviveTime;
    public int TimeGoal;
    public int appflyNormalTotalGoal;
    public bool afNormal;
    public bool afTime;

    public int appflyTimeTotalGoal;

    public int WhitchAd;

    public bool WatchAding;//正在观看广告

    public int ParticalInt;

    public int MissionNum;

    public int LevelSelect;

    public int KongNum;

    public int SScoreXz;
    public int SBallNum;

    public bool AutoSignOpen;

    /// <summary>
    /// Counts calls to ShowInisAd; the third call shows an ad and resets it to 0.
    /// </summary>
    public int FailTime;

    public bool OpenRanMission;
    public int whitchRanType;
    public int ranBallNum;
    public int ranScore;

    public int SpecialAdNum;

    public int TotalBei;

    public string SuperColor;

    public bool WhichComplete;


    public int StoryBaskets;
    public int StoryDunk;
    public int StoryScore;

    /// <summary>
    /// Guards sharing: MyCaptureScreen clears it before capturing and Share sets it again, so
    /// shareImage ignores taps while a capture is pending.
    /// </summary>
    public bool Canshare;







    // Start is called before the first frame update
    void Start()
    {
        // Fields assigned in Start replace any Inspector values, since Start runs after serialized
        // data is loaded.
        EveryAdd = 0;
        TimeStartTime = false;
        IsPause = false;


        nowWhitchBall = 1;

        GameMode = "Story";

        AnotherPanel = false;
        //最终得分为传过来的本局得分+上个数据点
        NowLevelPoint = SaveData.Instance.LevelPoint;

        // Every table must load before the FindAll calls and the save checks below, which search
        // ReadBallList and index ReadMissionList.
        MonoSingleton<DataManager>.Instance.CreateData<Ball>(ReadBallList);
        MonoSingleton<DataManager>.Instance.CreateData<Kuang>(ReadKuangList);
        MonoSingleton<DataManager>.Instance.CreateData<Spray>(ReadSprayList);
        MonoSingleton<DataManager>.Instance.CreateData<LevelC>(ReadLevelList);
        MonoSingleton<DataManager>.Instance.CreateData<SignIn>(ReadSignInList);
        MonoSingleton<DataManager>.Instance.CreateData<Mission>(ReadMissionList);
        MonoSingleton<DataManager>.Instance.CreateData<RanMission>(ReadRanMissionList);
        MonoSingleton<DataManager>.Instance.CreateData<BColor>(ReadBallColorList);
        MonoSingleton<DataManager>.Instance.CreateData<DailyMission>(ReadDailyMissionList);
        MonoSingleton<DataManager>.Instance.CreateData<Story>(ReadStoryList);


        CjBallList = ReadBallList.FindAll(e => e.YT == "C");
        CjKuangList = ReadKuangList.FindAll(e => e.YT == "C");
        CjSprayList = ReadSprayList.FindAll(e => e.YT == "C");

        ReviveTime = 0;
        XNum = 1;
        // The return value is not kept; the lasting effect of this call is setting VipXnum from
        // SaveData.HaveBuy.
        ComputeGl(0.1f);
        appflyNormalTotalGoal = 0;
        appflyTimeTotalGoal = 0;

        WhitchAd = 0;

        afNormal = false;
        afTime = false;

        CanMove = false;

        WatchAding = false;

        ParticalInt = 0;

        MissionNum = 0;

        LevelSelect = 0;

        KongNum = 0;

        SBallNum = 1;

        AutoSignOpen = false;

        FailTime = 0;

        ranBallNum = 1;
        ranScore = 0;
        whitchRanType = 0;

        OpenRanMission = false;

        Canshare = true;

        SuperColor = "0";

        SpecialAdNum = 0;

        WhichComplete = false;

        MoveNum = 0;


        // AppsFlyer is configured and initialised before the first tracked event, which reports
        // GameOpen with OpenGame set to "1".
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");

        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("OpenGame", "1");
        AppsFlyer.trackRichEvent("GameOpen", eventValue);
        //这里是检测写入的
        if (SaveData.Instance.MissionStatus == null)
        {
            // A missing list is created here so the Count checks below never read a null list.
            SaveData.Instance.MissionStatus = new List<string>();
            Debug.LogError("这里新存一下mission");
        }
        // Pads with "false" until the saved list is as long as the mission table; for example, 3
        // saved statuses and 5 missions add two entries. A saved list longer than the table is
        // left unchanged.
        if (SaveData.Instance.MissionStatus.Count != GameManager.Instance.ReadMissionList.Count)
        {
            for (int i = SaveData.Instance.MissionStatus.Count; i < GameManager.Instance.ReadMissionList.Count; i++)
            {
                SaveData.Instance.MissionStatus.Add("false");
            }
        }
        //手动存一下
        if (SaveData.Instance.HaveGetBalBall == null)
        {
            // Built once from the names saved in HaveGetBall by matching BallName in ReadBallList;
            // a name with no match adds a null entry, because List.Find returns null for reference
            // types.
            SaveData.Instance.HaveGetBalBall = new List<Ball>();
            for (int i = 0; i < SaveData.Instance.HaveGetBall.Count; i++)
            {
                SaveData.Instance.HaveGetBalBall.Add(GameManager.Instance.ReadBallList.Find(e => e.BallName == SaveData.Instance.HaveGetBall[i]));
            }
        }
        //已完成任务的皮肤奖励补发
        for (int i = 0; i < SaveData.Instance.MissionStatus.Count && i < GameManager.Instance.ReadMissionList.Count; i++)
        {
            // The loop stops at the shorter of the two lists. A mission with status "Complete" and
            // AwardType "Skin" grants its Award name only if no HaveGetBall entry equals it
            // through ToString, so running Start again adds nothing new.
            if (SaveData.Instance.MissionStatus[i] == "Complete" && GameManager.Instance.ReadMissionList[i].AwardType == "Skin" && SaveData.Instance.HaveGetBall.Find(e => e.ToString() == GameManager.Instance.ReadMissionList[i].Award) == null)
            {
                // Both saved lists gain one entry: the award name and the Ball whose BallName
                // matches it.
                SaveData.Instance.HaveGetBall.Add(GameManager.Instance.ReadMissionList[i].Award);
                SaveData.Instance.HaveGetBalBall.Add(GameManager.Instance.ReadBallList.Find(e => e.BallName == GameManager.Instance.ReadMissionList[i].Award));
            }
        }



        // Initialises the Facebook SDK on first run, with InitCallback and OnHideUnity as
        // callbacks; if the SDK is already initialised, this only records an app activation.
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
    }



    /// <summary>
    /// Runs after FB.Init finishes; only a successful init activates the app and logs the OpenGame
    /// event with a count of 1.
    /// </summary>
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            logOpenGameEvent(1);
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Called by the Facebook SDK when its UI hides or shows the game: time stops while the game is
    /// hidden and runs at normal speed once it is shown again.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Loading helpers: a missing asset logs an error and returns null instead of throwing.
    /// </summary>
    public struct AssetRelate
    {
        public static T ResourcesLoadCheckNull<T>(string name) where T : UnityEngine.Object
        {
            T var = Resources.Load<T>(name);
            if (var == null)
            {
                Debug.LogError("AssetBundleManager.Instance().Load [ " + name + " ] is Null !!");
                return null;
            }
            return var;
        }
        public static Sprite ResourcesLoadSprite(string name)
        {
            // Adds the Sprites folder prefix, so passing x loads Resources/Sprites/x as a Sprite.
            return ResourcesLoadCheckNull<Sprite>("Sprites/" + name);
        }

    }

    /// <summary>
    /// 实例化游戏对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="prefab">预制对象</param>
    /// <returns>创建的对象</returns>
    public static GameObject InstantiateGameObject(GameObject parent, GameObject prefab)
    {
        GameObject var = Instantiate(prefab);
        // With a null parent, the new object is returned where Instantiate placed it, without
        // reparenting or any reset.
        if (var != null && parent != null)
        {
            // Local position, rotation and scale are reset after SetParent so the object sits at
            // the parent's origin at unit scale.
            Transform transform = var.transform;
            transform.SetParent(parent.transform);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
            RectTransform rect = var.transform as RectTransform;
            if (rect != null)
            {
                rect.anchoredPosition = Vector3.zero;
                rect.localRotation = Quaternion.identity;
                rect.localScale = Vector3.one;

                // Offsets are zeroed only when the anchors stretch on both axes, which makes the
                // element fill its parent; other elements keep their prefab size.
                if (rect.anchorMin.x != rect.anchorMax.x && rect.anchorMin.y != rect.anchorMax.y)
                {
                    rect.offsetMin = Vector2.zero;
                    rect.offsetMax = Vector2.zero;
                }
            }

            // Only the root object's layer changes; its children keep the layers they had in the
            // prefab.
            var.layer = parent.layer;
        }
        return var;
    }




    /// <summary>
    /// Flag, audio and time scale change together; nothing is counted, so one Continue undoes any
    /// number of Pause calls.
    /// </summary>
    public void Pause()
    {
        IsPause = true;
        MonoSingleton<AudioManager>.Instance.MuteBgm(true);
        MonoSingleton<AudioManager>.Instance.MuteEffect(true);
        Time.timeScale = 0;
    }

    public void Continue()
    {
        IsPause = false;
        MonoSingleton<AudioManager>.Instance.MuteBgm(false);
        MonoSingleton<AudioManager>.Instance.MuteEffect(false);
        Time.timeScale = 1;

    }
    /// <summary>
    /// Adds directly to the saved total; NowLevelPoint keeps the value read in Start.
    /// </summary>
    public void AddLastScore(int a)
    {
        SaveData.Instance.LevelPoint += a;
    }

    /// <summary>
    /// Returns XNum * (1 + (Level - 1) / 100) * VipXnum * XZ / 100 and stores the purchase factor
    /// in VipXnum along the way. Dividing by 100f keeps the level term fractional. Example: XNum 1,
    /// Level 11, HaveBuy true and XZ 0.1 give 1 * 1.1 * 1.75 * 0.1 / 100 = 0.001925; at Level 1 the
    /// level factor is exactly 1.
    /// </summary>
    public float ComputeGl(float XZ)
    {
        if (SaveData.Instance.HaveBuy == true)
        {
            VipXnum = 1.75f;
        }
        else
        {
            VipXnum = 1;
        }

        //关卡乘积后的加成数值
        return (XNum * (1 + (SaveData.Instance.Level - 1) / 100f) * VipXnum * XZ) / 100;
    }

    //统计数据
    public void logOpenGameEvent(int OpenTime)
    {
        // Each log method wraps one value in a one-entry dictionary and sends it through
        // FB.LogAppEvent under a fixed event name, so changing the event name or key string
        // changes what gets recorded.
        var parameters = new Dictionary<string, object>();
        parameters["OpenGame"] = OpenTime;
        FB.LogAppEvent("OpenGame", parameters: parameters);
    }
    //统计数据
    public void logNormalModelEvent(string modelName)
    {
        var parameters = new Dictionary<string, object>();
        parameters["ModelName"] = modelName;
        FB.LogAppEvent("NormalModel", parameters: parameters);
    }
    //统计数据
    public void logTimeModelEvent(string modelName)
    {
        var parameters = new Dictionary<string, object>();
        parameters["ModelName"] = modelName;
        FB.LogAppEvent("TimeModel", parameters: parameters);
    }
    public void logStoryModelEvent(string modelName)
    {
        var parameters = new Dictionary<string, object>();
        parameters["ModelName"] = modelName;
        FB.LogAppEvent("StoryModel", parameters: parameters);
    }

    public void logMissionModelEvent(string modelName)
    {
        var parameters = new Dictionary<string, object>();
        parameters["ModelName"] = modelName;
        FB.LogAppEvent("MissionModel", parameters: parameters);
    }

    //统计数据
    public void logFreeSpinEvent(string SpinType)
    {
        var parameters = new Dictionary<string, object>();
        parameters["SpinTime"] = SpinType;
        FB.LogAppEvent("FreeSpintTime", parameters: parameters);
    }
    //统计数据
    public void logCoinsSpinEvent(string SpinType)
    {
        var parameters = new Dictionary<string, object>();
        parameters["SpinTime"] = SpinType;
        FB.LogAppEvent("CoinsSpintTime", parameters: parameters);
    }
    //统计数据
    public void logVideoSpinEvent(string SpinType)
    {
        var parameters = new Dictionary<string, object>();
        parameters["SpinTime"] = SpinType;
        FB.LogAppEvent("VideoSpintTime", parameters: parameters);
    }
    public void logNormalTotalJinQiuEvent(string milestone)
    {
        var parameters = new Dictionary<string, object>();
        parameters["TotalJinQiu"] = milestone;
        // The milestone goes in the TotalJinQiu parameter; the event name stays the same whatever
        // milestone is passed.
        FB.LogAppEvent("NormalTotalJinQiu30", parameters: parameters);
    }
    public void logTimeTotalJinQiuEvent(string milestone)
    {
        var parameters = new Dictionary<string, object>();
        parameters["TotalJinQiu"] = milestone;
        FB.LogAppEvent("TimeTotalJinQiu50", parameters: parameters);
    }
    public void logDaySignEvent(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["DaySign"] = num;
        FB.LogAppEvent("DaySign", parameters: parameters);
    }
    public void logVideoSignEvent(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["VideoSign"] = num;
        FB.LogAppEvent("VideoSign", parameters: parameters);
    }
    public void logReviveEvent(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["VideoRevive"] = num;
        FB.LogAppEvent("VideoRevive", parameters: parameters);
    }
    public void logVideoShopEvent(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["VideoShop"] = num;
        FB.LogAppEvent("VideoShop", parameters: parameters);
    }
    public void logLevel5Event(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["Level5"] = num;
        FB.LogAppEvent("Level5", parameters: parameters);
    }
    public void logLevel15Event(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["Level15"] = num;
        FB.LogAppEvent("Level15", parameters: parameters);
    }
    public void logDrawButtonEvent(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["DrawButton"] = num;
        FB.LogAppEvent("DrawButton", parameters: parameters);
    }
    public void logNormalGameOver(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["NormalGameOver"] = num;
        FB.LogAppEvent("NormalGameOver", parameters: parameters);
    }
    public void logStoryGameOver(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["StoryGameOver"] = num;
        FB.LogAppEvent("StoryGameOver", parameters: parameters);
    }
    public void logTimeGameOver(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["TimeGameOver"] = num;
        FB.LogAppEvent("TimeGameOver", parameters: parameters);
    }
    public void logMissionGameOver(int num)
    {
        var parameters = new Dictionary<string, object>();
        parameters["MissionGameOver"] = num;
        FB.LogAppEvent("MissionGameOver", parameters: parameters);
    }


    public void ShowInisAd()
    {
        // Calls one and two only count; call three shows the interstitial and resets the counter
        // to 0. Unlike ShowinisAd2, this method does not consult SaveData.NoAds.
        FailTime++;
        if (FailTime >= 3)
        {
            Debug.LogError("播放插屏广告");
            GoogleMobileInterstitialAdScript.Instance.ShowInterstitialAd();
            FailTime = 0;
        }
    }
    public void ShowinisAd2()
    {
        // Shows an interstitial on every call unless NoAds is set; no counter is involved.
        if (SaveData.Instance.NoAds == false)
        {
            Debug.LogError("播放特殊插屏广告");
            GoogleMobileInterstitialAdScript.Instance.ShowInterstitialAd();
        }
    }


    void Share(Uri photoUri)
    {
        string playStore = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
        Uri uri = new Uri(playStore);
        // The callback is null, so the share result is not observed, and Canshare is reset as soon
        // as the call is issued rather than when sharing ends.
        FB.ShareLink(uri, "Slam Dunk Master", "My New Record",  photoUri, null);

        Canshare = true;

    }


    public void shareImage()
    {
        // Does nothing while a capture is in progress, because MyCaptureScreen keeps Canshare
        // cleared until Share runs.
        if (Canshare)
        {
            StartCoroutine(MyCaptureScreen());
        }
    }


    IEnumerator MyCaptureScreen()
    {

        // Cleared before the first yield so repeated taps during the frame wait are ignored.
        Canshare = false;
        // ReadPixels must run after rendering finishes; earlier in the frame the capture may hold
        // an incomplete image.
        yield return new WaitForEndOfFrame();

        // A full-screen RGB24 texture without mipmaps, matching the rectangle read on the next
        // line.
        Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        tex.Apply();

        byte[] ret = tex.EncodeToJPG();
        // The texture is destroyed right after encoding to free its native memory, since only the
        // JPG bytes are needed.
        Destroy(tex);
        // Each capture overwrites the same file in persistentDataPath, and that path becomes the
        // URI passed to Share.
        File.WriteAllBytes(Application.persistentDataPath + "/1.JPG", ret);

        string url = Application.persistentDataPath + "/1.JPG";
        var uri = new Uri(url);
        Share(uri);
    }



}

/*
 * Gathers the player's saved settings and progress in one object: audio switches and volumes,
 * scores, level, chosen and owned item names, and sign-in and mission counters. Instance loads it
 * through IOHelper.GetData on first use and caches it, while GetDefaultSaveData builds a separate
 * object with starting values and leaves that cache alone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[SerializeField]
public class SaveData
{
    /// <summary>
    /// Cache behind Instance, set only once a load returns a SaveData.
    /// </summary>
    private static SaveData instance;

    //音乐静音
    public bool MuteBgm { get; set; }

    //音效静音
    public bool MuteEffect { get; set; }

    //音乐声音大小
    public float BgmVolume { get; set; }

    //音效声音大小
    public float EffectVolume { get; set; }

    public int NormalScore { get; set; }

    public int TimeScore { get; set; }

    public int LastNormalScore { get; set; }

    public int LastTimeScore { get; set; }

    public int Level { get; set; }

    public int LevelPoint { get; set; }

    public DateTime LastSpinTime { get; set; }

    public string BallSprite { get; set; }

    public string KuangSprite { get; set; }

    public string SpraySprite { get; set; }


    public List<string> HaveGetBall { get; set; }

    public List<string> HaveGetKuang { get; set; }

    public List<string> HaveGetSpray { get; set; }

    public bool HaveBuy { get; set; }

    public int FeiQiuTimes { get; set; }

    public int TimeTotalBall { get; set; }

    public DateTime LastSignInTime { get; set; }

    public int SignInTime { get; set; }

    public int WhitchDay { get; set; }

    public int StarNum { get; set; }

    public bool IsVibrate { get; set; }

    public bool NoAds { get; set; }

    public bool Level5 { get; set; }

    public bool Level15 { get; set; }

    public int MissionNum { get; set; }

    public int TotalDunkNum { get; set; }

    public int TotalGoalNum { get; set; }

    public List<string> MissionStatus { get; set; }

    public List<Ball> HaveGetBalBall { get; set; }

    public int StoryNum { get; set; }

    /// <summary>
    /// If GetData returns null or an object that is not a SaveData, the as cast leaves instance
    /// null, so Instance returns null and the next access tries the load again.
    /// </summary>
    public static SaveData Instance{
        get
        {
            if (instance == null)
            {
                instance = IOHelper.GetData(GameDefines.SAVEDATA_FILENAME, typeof(SaveData)) as SaveData;
            }
            return instance;
        }
    }

    /// <summary>
    /// Every list is created, even the empty ones, so no list starts null.
    /// </summary>
    public static SaveData GetDefaultSaveData()
    {
        SaveData saveData = new SaveData();
        saveData.MuteBgm = false;
        saveData.MuteEffect = false;
        saveData.BgmVolume = 1.0f;
        saveData.EffectVolume = 1.0f;
        saveData.NormalScore = 0;
        saveData.TimeScore = 0;
        saveData.LastNormalScore = 0;
        saveData.LastTimeScore = 0;
        // Level starts at 1, while every other counter starts at 0.
        saveData.Level = 1;
        // LastSpinTime and LastSignInTime both start at the same fixed past moment rather than
        // being left at the DateTime default.
        saveData.LastSpinTime = new DateTime(2018, 1, 1);
        saveData.LevelPoint = 0;
        // Each chosen sprite name is also added to its owned list below, so each starting
        // selection already appears in its owned list.
        saveData.BallSprite = "BasketBall";
        saveData.KuangSprite = "1";
        saveData.SpraySprite = "1";
        saveData.HaveGetBall = new List<string>();
        saveData.HaveGetBall.Add("BasketBall");
        saveData.HaveGetKuang = new List<string>();
        saveData.HaveGetKuang.Add("1");
        saveData.HaveGetSpray = new List<string>();
        saveData.HaveGetSpray.Add("1");
        saveData.HaveBuy = false;
        saveData.FeiQiuTimes = 0;
        saveData.TimeTotalBall = 0;
        saveData.LastSignInTime = new DateTime(2018, 1, 1);
        saveData.SignInTime = 0;
        saveData.StarNum = 0;
        saveData.WhitchDay = 0; 
        saveData.IsVibrate = false;
        saveData.NoAds = false;
        saveData.Level5 = false;
        saveData.Level15 = false;
        saveData.MissionNum = 0;
        saveData.TotalDunkNum = 0;
        saveData.TotalGoalNum = 0;
        saveData.MissionStatus = new List<string>();
        saveData.HaveGetBalBall = new List<Ball>();
        saveData.StoryNum = 0;
        return saveData;
    }
}

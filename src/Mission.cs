/*
 * Holds one mission row behind plain properties, with Copy returning a shallow MemberwiseClone.
 * GameManager reads AwardType and Award at startup: when a mission is complete and its AwardType
 * is "Skin", its Award name is added to the saved skins and matched against Ball.BallName.
 */
using UnityEngine;

/// <summary>
/// 任务类
/// </summary>
public class Mission :DataModel
{


    /// <summary>
    /// 编号
    /// </summary>
    private int num;
    /// <summary>
    /// 模式
    /// </summary>
    private int model;

    /// <summary>
    /// 限制
    /// </summary>
    private int xZ;

    private int time;

    private string text;

    private string awardType;

    private string award;


    /// <summary>
    /// The as cast returns null when T is not Mission or a base of it.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

    public int Num
    {
        get
        {
            return num;
        }

        set
        {
            num = value;
        }
    }

    public int Model
    {
        get
        {
            return model;
        }

        set
        {
            model = value;
        }
    }

    public int XZ
    {
        get
        {
            return xZ;
        }

        set
        {
            xZ = value;
        }
    }

    public int Time
    {
        get
        {
            return time;
        }

        set
        {
            time = value;
        }
    }

    public string Text
    {
        get
        {
            return text;
        }

        set
        {
            text = value;
        }
    }

    public string AwardType
    {
        get
        {
            return awardType;
        }

        set
        {
            awardType = value;
        }
    }

    /// <summary>
    /// For Skin awards this text must equal a BallName exactly, or GameManager's lookup finds no
    /// Ball.
    /// </summary>
    public string Award
    {
        get
        {
            return award;
        }

        set
        {
            award = value;
        }
    }
}

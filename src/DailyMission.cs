/*
 * Holds one daily mission row behind plain properties, with Copy returning a shallow
 * MemberwiseClone. GameManager loads these rows into ReadDailyMissionList in Start.
 */
using UnityEngine;

/// <summary>
/// 任务
/// </summary>
public class DailyMission : DataModel
{
    private int num;
    private string by;
    private int tj;
    private string type;
    /// <summary>
    /// Award is a string while Award2 is an int; each has its own property, and neither is derived
    /// from the other.
    /// </summary>
    private string award;


    private string awardType;

    private int award2;

    /// <summary>
    /// Returns null when T is not DailyMission or a base of it, because of the as cast.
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

    public string By
    {
        get
        {
            return by;
        }

        set
        {
            by = value;
        }
    }

    public int Tj
    {
        get
        {
            return tj;
        }

        set
        {
            tj = value;
        }
    }

    public string Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }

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

    public int Award2
    {
        get
        {
            return award2;
        }

        set
        {
            award2 = value;
        }
    }
}

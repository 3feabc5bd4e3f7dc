/*
 * Holds one active-ball record as plain fields behind get/set properties that check nothing, and
 * Copy returns a shallow MemberwiseClone. The clone gets its own ints and float while the strings
 * are shared, which is harmless because strings are immutable. Its members match those of Ball.
 */
using UnityEngine;

/// <summary>
/// 主动气泡
/// </summary>
public class ActiveBall : DataModel
{
    /// <summary>
    /// 颜色编号
    /// </summary>
    private int num;
    /// <summary>
    /// 库存名称
    /// </summary>
    private string ballName;
    /// <summary>
    /// 用途
    /// </summary>
    private string yongTu;
    /// <summary>
    /// 效果开关
    /// </summary>
    private int kaiGuan;
    /// <summary>
    /// 效果限制
    /// </summary>
    private float limit;

    /// <summary>
    /// 解锁状态（0未解锁1已解锁）
    /// </summary>
    private int status;

    private string classify;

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

    public string BallName
    {
        get
        {
            return ballName;
        }

        set
        {
            ballName = value;
        }
    }

    public string YT
    {
        get
        {
            return yongTu;
        }

        set
        {
            yongTu = value;
        }
    }

    public int KG
    {
        get
        {
            return kaiGuan;
        }

        set
        {
            kaiGuan = value;
        }
    }

    public float XZ
    {
        get
        {
            return limit;
        }

        set
        {
            limit = value;
        }
    }

    /// <summary>
    /// The setter stores any int; nothing holds it to the 0 and 1 listed on the field.
    /// </summary>
    public int Status
    {
        get
        {
            return status;
        }

        set
        {
            status = value;
        }
    }

    public string Classify
    {
        get
        {
            return classify;
        }
        set
        {
            classify = value;
        }
    }

    /// <summary>
    /// The as cast returns null instead of throwing when T is not ActiveBall or a base of it.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }
}

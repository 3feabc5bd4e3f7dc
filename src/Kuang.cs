/*
 * Holds one Kuang table row with the same members as Ball behind plain properties; GameManager
 * loads these rows into ReadKuangList and copies those whose YT is "C" into CjKuangList.
 */
using UnityEngine;

public class Kuang : DataModel
{
    /// <summary>
    /// 编号
    /// </summary>
    private int num;
    /// <summary>
    /// 气泡banben
    /// </summary>
    private string kuangName;
    /// <summary>
    /// 用途
    /// </summary>
    private string yT;
    /// <summary>
    /// 开关
    /// </summary>
    private int kG;
    /// <summary>
    /// 限制
    /// </summary>
    private float xZ;

    /// <summary>
    /// 解锁状态（0未解锁  1已解锁）
    /// </summary>
    private int status;

    private string classify;

    /// <summary>
    /// Shallow MemberwiseClone; the as cast gives null when T is not Kuang or a base of it.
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

    public string KuangName
    {
        get
        {
            return kuangName;
        }

        set
        {
            kuangName = value;
        }
    }

    /// <summary>
    /// GameManager compares this value with "C" using ==, so the match is exact and case-sensitive.
    /// </summary>
    public string YT
    {
        get
        {
            return yT;
        }

        set
        {
            yT = value;
        }
    }

    public int KG
    {
        get
        {
            return kG;
        }

        set
        {
            kG = value;
        }
    }

    public float XZ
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

    /// <summary>
    /// Any int is stored; the 0 and 1 in the field comment are not enforced.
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
}

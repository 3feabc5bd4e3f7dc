/*
 * Holds one ball colour record, a number, a ball name and a colour string, behind plain
 * properties, with Copy returning a shallow MemberwiseClone.
 */
using UnityEngine;

/// <summary>
/// 球颜色
/// </summary>
public class BColor : DataModel
{
    private int num;
    private string ballName;
    private string ballColor;
    /// <summary>
    /// The as cast yields null when T is not BColor or a base of it.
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

    public string BallColor
    {
        get
        {
            return ballColor;
        }

        set
        {
            ballColor = value;
        }
    }
}

/*
 * Holds one level row, a level number and its maxExp, with Copy returning a shallow
 * MemberwiseClone; GameManager loads these rows into ReadLevelList.
 */
using UnityEngine;

public class LevelC : DataModel
{
    /// <summary>
    /// 等级
    /// </summary>
    private int level;

    /// <summary>
    /// 上限
    /// </summary>
    private int maxExp;
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

    public int Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
        }
    }

    public int MaxExp
    {
        get
        {
            return maxExp;
        }

        set
        {
            maxExp = value;
        }
    }
}

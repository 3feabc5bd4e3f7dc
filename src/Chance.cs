/*
 * Holds a name and a maximum float value; unlike the other records it does not derive from
 * DataModel, so it has no Copy.
 */
using UnityEngine;

/// <summary>
/// 几率
/// </summary>
public class Chance
{
    private string chanceName;
    private float chanceMaxValue;


    public string ChanceName
    {
        get
        {
            return chanceName;
        }

        set
        {
            chanceName = value;
        }
    }

    public float ChanceMaxValue
    {
        get
        {
            return chanceMaxValue;
        }

        set
        {
            chanceMaxValue = value;
        }
    }
}

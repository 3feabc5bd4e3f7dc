/*
 * Holds one sign-in record of Day, Award, Type and Num values; Copy returns a shallow clone.
 */
using System;
using UnityEngine;

//签到				SignIn
public class SignIn: DataModel
{
    private int day;
    public int Day
    {
        get { return day; }
        set { day = value; }
    }
    private string award;
    public string Award
    {
        get { return award; }
        set { award = value; }
    }
    private string type;
    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    private int num;
    public int Num
    {
        get { return num; }
        set { num = value; }
    }

    public SignIn()
    {
    }

    /// <summary>
    /// as T returns null instead of throwing when the clone is not a T.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

}

/*
 * Holds one mission record as five int values and a Content string, each behind a plain get/set
 * property.
 */
using UnityEngine;

//任务					RanMission
public class RanMission : DataModel
{
    private int num;
    public int Num
    {
        get { return num; }
        set { num = value; }
    }
    private int lx;
    public int Lx
    {
        get { return lx; }
        set { lx = value; }
    }
    private int tj;
    public int Tj
    {
        get { return tj; }
        set { tj = value; }
    }
    private int xz;
    public int Xz
    {
        get { return xz; }
        set { xz = value; }
    }
    private int award;
    public int Award
    {
        get { return award; }
        set { award = value; }
    }
    private string content;
    public string Content
    {
        get { return content; }
        set { content = value; }
    }

    public RanMission()
    {
    }

    /// <summary>
    /// MemberwiseClone copies every field, sharing the Content string; as T gives null if the clone
    /// is not a T.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

}

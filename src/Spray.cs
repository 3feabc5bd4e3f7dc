/*
 * Holds one spray record of seven plain properties, among them SprayName, Status and Classify,
 * with int, float and string values; Copy returns a shallow clone.
 */
using UnityEngine;

//喷漆					Spray
public class Spray : DataModel
{
    private int num;
    public int Num
    {
        get { return num; }
        set { num = value; }
    }
    private string sprayName;
    public string SprayName
    {
        get { return sprayName; }
        set { sprayName = value; }
    }
    private string yT;
    public string YT
    {
        get { return yT; }
        set { yT = value; }
    }
    private int kG;
    public int KG
    {
        get { return kG; }
        set { kG = value; }
    }
    private float xZ;
    public float XZ
    {
        get { return xZ; }
        set { xZ = value; }
    }
    private int status;
    public int Status
    {
        get { return status; }
        set { status = value; }
    }
    private string classify;
    public string Classify
    {
        get { return classify; }
        set { classify = value; }
    }

    public Spray()
    {
    }

    /// <summary>
    /// MemberwiseClone copies all seven fields, so the clone and the original share the same string
    /// instances, which cannot change in place.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

}

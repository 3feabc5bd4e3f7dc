/*
 * Holds one ball table row with the same members as ActiveBall; GameManager loads these rows into
 * ReadBallList, keeps those whose YT is "C" in CjBallList and looks rows up by BallName.
 */
using UnityEngine;

public class Ball : DataModel
{
    private int num;
    private string ballName;
    private string yongTu;
    private int kaiGuan;
    private float limit;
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

    /// <summary>
    /// BallName is the key GameManager matches against saved ball names and against Mission awards.
    /// </summary>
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
    /// Shallow copy: value fields are duplicated and strings shared; the as cast gives null for a T
    /// that is not Ball or a base of it.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }
}

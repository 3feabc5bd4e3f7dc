/*
 * Holds one story record of ten plain properties: int values such as Num, Stage, Emoji and Target,
 * and strings such as Content, Type, Show1 and Show2; Copy returns a shallow clone.
 */
using System;
using UnityEngine;

//剧情					Story
public class Story : DataModel
{
    private int num;
    public int Num
    {
        get { return num; }
        set { num = value; }
    }
    private int stage;
    public int Stage
    {
        get { return stage; }
        set { stage = value; }
    }
    private string cha;
    public string Cha
    {
        get { return cha; }
        set { cha = value; }
    }
    private int emoji;
    public int Emoji
    {
        get { return emoji; }
        set { emoji = value; }
    }
    private string content;
    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    private int target;
    public int Target
    {
        get { return target; }
        set { target = value; }
    }
    private int xz;
    public int Xz
    {
        get { return xz; }
        set { xz = value; }
    }
    private string type;
    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    private string show1;
    public string Show1
    {
        get { return show1; }
        set { show1 = value; }
    }
    private string show2;
    public string Show2
    {
        get { return show2; }
        set { show2 = value; }
    }

    public Story()
    {
    }

    /// <summary>
    /// MemberwiseClone copies every field in one step, so this needs no change when a field is
    /// added; as T yields null if the clone is not a T.
    /// </summary>
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

}

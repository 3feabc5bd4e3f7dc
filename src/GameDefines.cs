/*
 * Save paths: SaveData.json inside a SaveData folder under Unity's persistent data path, rebuilt
 * on each read.
 */
using UnityEngine;

public class GameDefines
{
    //存储目录
    public static string SAVEDATA_DIRECTORY
    {
        get { return Application.persistentDataPath + "/SaveData"; }
    }

    //存储文件
    public static string SAVEDATA_FILENAME
    {
        get { return SAVEDATA_DIRECTORY + "/SaveData.json"; }
    }
}

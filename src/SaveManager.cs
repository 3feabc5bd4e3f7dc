/*
 * On Awake, creates the save directory and writes default data when the save file is missing;
 * SaveData.Instance is written back on quit and on every pause change.
 */
using System.IO;
using UnityEngine;

public class SaveManager : MonoBehaviour
{

    private void Awake()
    {
        string directoryPath = GameDefines.SAVEDATA_DIRECTORY;//存储目录路径
        IOHelper.CreateDirectory(directoryPath);//创建路劲目录

        string filename = GameDefines.SAVEDATA_FILENAME;//存储文件名
        FileInfo fileInfo = new FileInfo(filename);
        if (!fileInfo.Exists)
        {
            IOHelper.SetData(filename,SaveData.GetDefaultSaveData());
        }

    }

    //当程序退出时存储在本地
    private void OnApplicationQuit()
    {
        Save();
    }

    //当程序进入后台存储在本地 切换界面
    private void OnApplicationPause(bool state)
    {
        // Runs on both pause and resume, since state is not checked.
        Save();
    }

    public static void Save()
    {
        IOHelper.SetData(GameDefines.SAVEDATA_FILENAME, SaveData.Instance);

    }

}

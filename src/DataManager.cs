/// <summary>
/// DataManger
/// 
/// csv자료를 Datamodel형식으로 리스트로 가져온다.
/// 
/// CreateData<DataType>(List<DataType>)
/// </summary>

using System;
using System.Reflection;
using UnityEngine;
using System.Collections.Generic;

public class DataManager : MonoSingleton<DataManager>{

    void Awake(){
    }

    /// <summary>
    /// List<T> 형태용 함수
    /// </summary>
    /// <typeparam name="T">Stage로 예를 들면 Stage클래서를 사용</typeparam>
    /// <param name="list">List<Stage>형태로 받아옴</param>
    public void CreateData<T>(List<T> list)
        where T : DataModel
    {
        string typeName = typeof(T).Name;
        // The table file takes T's class name, so T = Stage loads Resources/Datas/Stage.
        Dictionary<string, Dictionary<string, string>> dataDic = LoadData(typeName);

        foreach(var dic in dataDic.Values)
        {
            //자료형을 알아내고 매니져에 자동으로 추가
            T val = Activator.CreateInstance(typeof(T)) as T;
            // Every public property of T needs a column of the same name, or the lookup throws
            // KeyNotFoundException. Text that Convert.ChangeType cannot parse throws too.
            PropertyInfo[] pInfo = typeof(T).GetProperties();
            
            foreach (PropertyInfo info in pInfo)
                info.SetValue(val, Convert.ChangeType(dic[info.Name], info.PropertyType), null);

            list.Add(val);
        }
    }

    /// <summary>
    /// Dictionary/Stage로 예를 들면 Stage를 사용하면 된다. <string, Stage> 형태용 함수
    /// </summary>
    /// <typeparam name="T">Stage로 예를 들면 Stage클래서를 사용</typeparam>
    /// <param name="dic">Dictionary<string, Stage>형태로 받아옴</param>
    public void CreateData<T>(Dictionary<string, T> dic)
        where T : DataModel
    {
        string typeName = typeof(T).Name;
        Dictionary<string, Dictionary<string, string>> dataDic = LoadData(typeName);

        foreach(var val in dataDic)
        {
            //자료형을 알아내고 매니져에 자동으로 추가
            T temp = Activator.CreateInstance(typeof(T)) as T;
            PropertyInfo[] pInfo = typeof(T).GetProperties();

            foreach (PropertyInfo info in pInfo)
            {
                Debug.LogError(temp);
                info.SetValue(temp, Convert.ChangeType(val.Value[info.Name], info.PropertyType), null);
            }

            dic.Add(val.Key, temp);
        }
    }

    public Dictionary<string, Dictionary<string, string>> LoadData(string name)
    {
        Dictionary<string, Dictionary<string, string>> returnData = new Dictionary<string, Dictionary<string, string>>();
        string strData = Resources.Load<TextAsset>("Datas/" + name).text;
        // Strips \r so CRLF files split cleanly and the last column has no trailing \r.
        strData = strData.Replace("\r", string.Empty);    //window plateform \r\n 처리를 위해 추가
        string[] lineStr = strData.Split('\n');
        // The first line holds the column names.
        string[] names = lineStr[0].Split(',');
        for(int i = 1; i<lineStr.Length; i++)
        {
            // Also skips the empty last element that a trailing newline leaves.
            if (string.IsNullOrEmpty(lineStr[i]))   //빈 줄 발생시 pass
                continue;

            // Splits on plain commas with no quoting. A row with more fields than headers throws
            // at names[j].
            string[] cStr = lineStr[i].Split(',');
            // The first column is the row key, and a duplicate key throws ArgumentException.
            returnData.Add(cStr[0], new Dictionary<string, string>());
            for(int j = 0; j<cStr.Length; j++)
            {
                returnData[cStr[0]].Add(names[j], cStr[j]);
            }
        }
        return returnData;
    }
}

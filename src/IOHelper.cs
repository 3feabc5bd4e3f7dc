/*
 * Wraps System.IO and Json.NET: SetData overwrites a file with indented JSON and GetData reads it
 * back as the given type. CreateDirectory is harmless when the folder exists.
 */
using System;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Reads and writes the save as plain JSON.
/// </summary>
public class IOHelper
{
    public static void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    public static void SetData(string fileName, object pObject)
    {
        File.WriteAllText(fileName, JsonConvert.SerializeObject(pObject, Formatting.Indented));
    }

    public static object GetData(string fileName, Type pType)
    {
        return JsonConvert.DeserializeObject(File.ReadAllText(fileName), pType);
    }
}

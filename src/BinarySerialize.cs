/*
 * Implements DataSerialize with BinaryFormatter, writing an object graph to a file or a byte array
 * and reading it back. A missing file yields default(T) instead of an exception. A wrong stored
 * type still throws from the cast.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class BinarySerialize : DataSerialize
{
    public override void Serialize<T>(string filePath, T data)
    {
        // FileMode.Create truncates any existing file, so each save fully replaces the previous
        // one.
        using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
        {
            BinaryFormatter binaryFormater = new BinaryFormatter();
            binaryFormater.Serialize(fileStream, data);
        }
    }

    public override void SerializeToMemory<T>(T data, out byte[] memoryDatas)
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            BinaryFormatter binaryFormater = new BinaryFormatter();
            binaryFormater.Serialize(memoryStream, data);
            memoryDatas = new byte[memoryStream.Length];
            memoryStream.Read(memoryDatas, 0, (int)memoryStream.Length);
            // memoryDatas ends up as ToArray's copy of the whole stream, whatever the preceding
            // Read did.
            memoryDatas = memoryStream.ToArray();
        }
    }

    public override T Deserialize<T>(string filePath)
    {
        // For a missing file this returns null for reference types and zero for value types.
        if (!File.Exists(filePath))
        {
            return default(T);
        }
        using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
        {
            BinaryFormatter binaryFormater = new BinaryFormatter();
            // Throws InvalidCastException if the stored object is not a T.
            T data = (T)binaryFormater.Deserialize(fileStream);
            if (data != null)
            {
                return data;
            }
            else
            {
                return default(T);
            }
        }
    }

    public override T DeserializeFromMemory<T>(byte[] memoryDatas)
    {
        // A null array makes the MemoryStream constructor throw ArgumentNullException.
        using (MemoryStream memoryStream = new MemoryStream(memoryDatas))
        {
            BinaryFormatter binaryFormater = new BinaryFormatter();
            T data = (T)binaryFormater.Deserialize(memoryStream);

            if (data != null)
            {
                return data;
            }
            else
            {
                return default(T);
            }
        }
    }
}

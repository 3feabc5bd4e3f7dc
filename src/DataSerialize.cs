/// <summary>
/// Base serializer whose virtual methods do nothing: saving writes nothing and loading returns
/// default(T) or a null array, so real storage comes only from an override such as BinarySerialize.
/// </summary>
public class DataSerialize
{
    //序列化数据到指定的文件
    public virtual void Serialize<T>(string filePath, T data)
    {

    }

    //从指定文件反序列化数据到内存当中
    public virtual T Deserialize<T>(string filePath)
    {
        return default(T);
    }

    //序列化数据成二进制数据到内存中
    public virtual void SerializeToMemory<T>(T data, out byte[] memoryDatas)
    {
        //赋一个空的返回值
        memoryDatas = null;
    }

    //反序列化数据从内存中
    public virtual T DeserializeFromMemory<T>(byte[] memoryDatas)
    {
        return default(T);
    }
}

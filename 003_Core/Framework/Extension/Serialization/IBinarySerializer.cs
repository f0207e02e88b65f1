namespace Core.Framework.Extension.Serialization
{
    /// <summary>
    /// Turns objects into bytes and back, for saving state (for example in an Android bundle).
    /// </summary>
    public interface IBinarySerializer
    {
        byte[] Serialize<T>(T value);

        T Deserialize<T>(byte[] data);
    }
}

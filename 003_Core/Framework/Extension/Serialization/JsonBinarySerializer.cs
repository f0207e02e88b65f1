using System.Text.Json;

namespace Core.Framework.Extension.Serialization
{
    /// <summary>
    /// Stores an object's public properties as UTF-8 JSON.
    /// </summary>
    public sealed class JsonBinarySerializer : IBinarySerializer
    {
        public byte[] Serialize<T>(T value)
        {
            return JsonSerializer.SerializeToUtf8Bytes(value);
        }

        public T Deserialize<T>(byte[] data)
        {
            return data == null || data.Length == 0 ? default : JsonSerializer.Deserialize<T>(data);
        }
    }
}

// Stand-in for java.nio.ByteBuffer over a byte array.
namespace Java.Nio
{
    public sealed class ByteBuffer : Buffer
    {
        private ByteBuffer(byte[] array)
        {
            Array = array;
            Limit = array.Length;
        }

        public byte[] Array { get; }

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array);
    }
}

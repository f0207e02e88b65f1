// Stand-in for java.nio.Buffer.
namespace Java.Nio
{
    public abstract class Buffer : Java.Lang.Object
    {
        /// <summary>
        /// Only subclasses can set Position and Limit here, while java.nio.Buffer lets any caller
        /// set both.
        /// </summary>
        public int Position { get; protected set; }

        public int Limit { get; protected set; }

        public int Remaining() => Limit - Position;
    }
}

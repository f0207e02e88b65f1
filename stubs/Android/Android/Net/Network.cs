// Stand-in for android.net.Network.
namespace Android.Net
{
    public class Network : Java.Lang.Object
    {
        internal Network(long networkHandle)
        {
            NetworkHandle = networkHandle;
        }

        public long NetworkHandle { get; }
    }
}

// Stand-in for android.net.NetworkRequest.
namespace Android.Net
{
    public class NetworkRequest : Java.Lang.Object
    {
        private NetworkRequest()
        {
        }

        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The builder here can add no capabilities or transports, so Build gives an empty
            /// request; Android's builder can add them.
            /// </summary>
            public NetworkRequest Build() => new NetworkRequest();
        }
    }
}

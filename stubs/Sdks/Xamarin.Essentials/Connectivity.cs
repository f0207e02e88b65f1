// Stand-in for Xamarin.Essentials' Connectivity: the internet is reachable while the stand-in device's network is up.
using Android.App;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => Device.IsNetworkConnected ? NetworkAccess.Internet : NetworkAccess.None;
    }
}

// Stand-in for Xamarin.Essentials' Connectivity: the stand-in device's network is always reachable.
namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }
}

// Stand-in for Android.Net.NetCapability (NetworkCapabilities.NET_CAPABILITY_*).
namespace Android.Net
{
    public enum NetCapability
    {
        Mms = 0,
        Supl = 1,
        Dun = 2,
        Fota = 3,
        Ims = 4,
        Cbs = 5,
        WifiP2p = 6,
        Ia = 7,
        Rcs = 8,
        Xcap = 9,
        Eims = 10,
        NotMetered = 11,
        Internet = 12,
        NotRestricted = 13,
        Trusted = 14,
        NotVpn = 15,
        Validated = 16,
        CaptivePortal = 17,
        NotRoaming = 18,
        Foreground = 19,
        NotCongested = 20,
        NotSuspended = 21,
    }
}

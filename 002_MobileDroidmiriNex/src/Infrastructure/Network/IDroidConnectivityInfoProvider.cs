/*
 * Returns connectivity information as a DroidConnectivityInfo.
 */
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public interface IDroidConnectivityInfoProvider
    {
        DroidConnectivityInfo TryGetConnectivityInfo();
    }
}

/*
 * Receives network callback events for logging. Reset takes a snapshot of all networks. The other
 * methods mirror Android's ConnectivityManager.NetworkCallback: each identifies a network by its
 * long handle and passes the losing time in milliseconds, link or capability details, or the
 * blocked flag.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using static Core.Framework.Extension.Extensions.StringExtensions;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public interface IDroidConnectivityInfoLogger
    {
        void Reset(IReadOnlyCollection<DroidNetworkInfo> allNetworks);

        void OnAvailable(long networkHandle);

        void OnLosing(long networkHandle, int maxMsToLive);

        void OnLost(long networkHandle);

        void OnUnavailable();

        void OnLinkPropertiesChanged(long networkHandle, DroidNetworkLinkInfo linkInfo);

        void OnCapabilitiesChanged(long networkHandle, DroidNetworkCapabilitiesInfo capabilitiesInfo);

        void OnBlockedStatusChanged(long networkHandle, bool blocked);
    }
}

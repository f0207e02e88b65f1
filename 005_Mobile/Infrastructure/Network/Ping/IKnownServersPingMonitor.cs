/*
 * Read access to the latest ping results and the latest ping failure.
 */
using System;

namespace Mobile.Infrastructure.Network.Ping
{
    public interface IKnownServersPingMonitor
    {
        KnownServersPingResult? TryGetLastResults();

        Exception TryGetLastException();
    }
}

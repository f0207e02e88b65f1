using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Network.Ping
{
    /// <summary>
    /// The last round of pings to the servers the app knows, with the time it finished.
    /// </summary>
    public struct KnownServersPingResult
    {
        public KnownServersPingResult(DateTime time, IReadOnlyList<CustomPingResult> results)
        {
            Time = time;
            Results = results;
        }

        public DateTime Time { get; }

        public IReadOnlyList<CustomPingResult> Results { get; }
    }
}

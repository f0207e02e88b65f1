/*
 * Snapshot pairing the known networks with the recent callback log. DroidConnectivityInfoLogger
 * fills it with new lists built under its lock, so later callbacks do not alter it.
 */
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityInfo
    {
        public DroidConnectivityInfo
        (
            IReadOnlyCollection<DroidNetworkInfo> networks,
            IReadOnlyCollection<DroidConnectivityCallbackLogRecord> callbackLogRecords
        )
        {
            Networks = networks;
            CallbackLogRecords = callbackLogRecords;
        }

        public IReadOnlyCollection<DroidNetworkInfo> Networks { get; }
        public IReadOnlyCollection<DroidConnectivityCallbackLogRecord> CallbackLogRecords { get; }
    }
}

/*
 * Keeps shared connectivity state, guarded by one lock, for troubleshooting. It holds a dictionary
 * of network info keyed by handle and a log of the last 20 callback records. Reset replaces the
 * dictionary. OnAvailable adds placeholder entries. Link and capability changes merge into an
 * entry and keep the other half. The losing, lost, unavailable and blocked callbacks only add log
 * records. TryGetConnectivityInfo returns copies under the lock. Text logging runs outside the
 * lock.
 */
using System;
using Android.Net;
using Common.Domain.Time;
using Core.Framework.Extension.Application.Instrumentation.Log;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityInfoLogger : IDroidConnectivityInfoLogger, IDroidConnectivityInfoProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidConnectivityInfoLogger));
        /// <summary>
        /// Maximum callback records kept; older ones are dropped from the front.
        /// </summary>
        private const int MaxLogRecords = 20;

        /// <summary>
        /// Guards both the network dictionary and the callback log. Every mutation and the snapshot
        /// in TryGetConnectivityInfo take it.
        /// </summary>
        private readonly object _lockObject = new();
        private readonly ILocalTimeService _localTimeService;
        /// <summary>
        /// A linked list lets AddLogRecord drop the oldest record from the front in constant time.
        /// </summary>
        private readonly LinkedList<DroidConnectivityCallbackLogRecord> _callbackLogRecords = new();

        /// <summary>
        /// Not readonly because Reset swaps in a whole new dictionary rather than clearing this
        /// one.
        /// </summary>
        private Dictionary<long, DroidNetworkInfo> _networksDictionary = new();

        public DroidConnectivityInfoLogger(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public void Reset(IReadOnlyCollection<DroidNetworkInfo> allNetworks)
        {
            lock (_lockObject)
            {
                // ToDictionary throws on duplicate handles. The old dictionary then stays in place
                // and no Reset record is added. The callback log is never cleared here.
                _networksDictionary = allNetworks.ToDictionary(info => info.NetworkHandle);
                AddLogRecord(DroidConnectivityCallbackKind.Reset);
            }

            // Formatting and logging happen after the lock is released, so building the text does
            // not block concurrent callbacks.
            var formatted = allNetworks.Select(Format).JoinToString(Environment.NewLine);
            _logger.Info($"Reset networks to: {Environment.NewLine}{formatted}");
        }

        public void OnAvailable(long networkHandle)
        {
            lock (_lockObject)
            {
                // An existing entry is left untouched. A new placeholder has no link or capability
                // info, so its formatted form shows only the handle.
                if (!_networksDictionary.ContainsKey(networkHandle))
                    _networksDictionary.Add(networkHandle, new DroidNetworkInfo(networkHandle, null, null));
                AddLogRecord(DroidConnectivityCallbackKind.OnAvailable, $"NetworkHandle: {networkHandle}");
            }

            _logger.Info($"OnAvailable: {networkHandle}");
        }

        /// <summary>
        /// Only logged; the network's dictionary entry is not changed.
        /// </summary>
        public void OnLosing(long networkHandle, int maxMsToLive)
        {
            lock (_lockObject)
            {
                AddLogRecord(DroidConnectivityCallbackKind.OnLosing,
                    $"NetworkHandle: {networkHandle} MaxMsToLive {maxMsToLive}");
            }

            _logger.Info($"OnLosing: {networkHandle}, {maxMsToLive}");
        }

        /// <summary>
        /// The entry is not removed, so a lost network still appears in snapshots until the next
        /// Reset.
        /// </summary>
        public void OnLost(long networkHandle)
        {
            lock (_lockObject)
            {
                AddLogRecord(DroidConnectivityCallbackKind.OnLost, $"NetworkHandle: {networkHandle}");
            }

            _logger.Info($"OnLost: {networkHandle}");
        }

        public void OnUnavailable()
        {
            lock (_lockObject)
                AddLogRecord(DroidConnectivityCallbackKind.OnUnavailable);
            _logger.Info("OnUnavailable");
        }

        public void OnLinkPropertiesChanged(long networkHandle, DroidNetworkLinkInfo linkInfo)
        {
            lock (_lockObject)
            {
                // For an unknown handle, oldValue stays null and the new entry gets null
                // capabilities. For a known one, its capabilities carry over, and only the link
                // info is replaced.
                _networksDictionary.TryGetValue(networkHandle, out var oldValue);
                var value = new DroidNetworkInfo(networkHandle, linkInfo, oldValue?.Capabilities);
                _networksDictionary[networkHandle] = value;
                AddLogRecord(DroidConnectivityCallbackKind.OnLinkPropertiesChanged, $"NetworkHandle: {networkHandle}");
            }

            _logger.Info($"OnLinkPropertiesChanged {networkHandle}{Environment.NewLine}{Format(linkInfo)}");
        }

        public void OnCapabilitiesChanged(long networkHandle, DroidNetworkCapabilitiesInfo capabilitiesInfo)
        {
            lock (_lockObject)
            {
                _networksDictionary.TryGetValue(networkHandle, out var oldValue);
                // Mirror of the link case: existing link info is kept and only the capabilities
                // are replaced.
                var value = new DroidNetworkInfo(networkHandle, oldValue?.LinkInfo, capabilitiesInfo);
                _networksDictionary[networkHandle] = value;
                AddLogRecord(DroidConnectivityCallbackKind.OnCapabilitiesChanged, $"NetworkHandle: {networkHandle}");
            }

            _logger.Info($"OnCapabilitiesChanged: {networkHandle}{Environment.NewLine}{Format(capabilitiesInfo)}");
        }

        /// <summary>
        /// Records the change in the callback log only; unlike the other callbacks, it writes
        /// nothing to the logger.
        /// </summary>
        public void OnBlockedStatusChanged(long networkHandle, bool blocked)
        {
            lock (_lockObject)
            {
                AddLogRecord(DroidConnectivityCallbackKind.OnBlockedStatusChanged,
                    $"NetworkHandle: {networkHandle}, Blocked: {blocked}");
            }
        }

        public DroidConnectivityInfo TryGetConnectivityInfo()
        {
            lock (_lockObject)
            {
                // Returns null while no network is known, even if callback records exist, for
                // example after only OnUnavailable.
                if (_networksDictionary.Count == 0)
                    return null;
                // Copies of the dictionary values and list are passed, so reading them after the
                // lock is released does not race with callbacks.
                return new DroidConnectivityInfo(_networksDictionary.Values.ToList(), _callbackLogRecords.ToList());
            }
        }

        private static string Format(DroidNetworkCapabilitiesInfo capabilitiesInfo)
        {
            var stringBuilder = new StringBuilder();
            AppendCapabilitiesInfoFormatted(stringBuilder, capabilitiesInfo);
            return stringBuilder.ToString();
        }

        private static void AppendCapabilitiesInfoFormatted
        (
            StringBuilder stringBuilder,
            DroidNetworkCapabilitiesInfo capabilitiesInfo
        )
        {
            stringBuilder
                .AppendLine("Network Capabilities:")
                .AppendLine($"Downstream bandwidth Kbps: {capabilitiesInfo.LinkDownstreamBandwidthKbps}")
                .AppendLine($"Upstream bandwidth kbps: {capabilitiesInfo.LinkUpstreamBandwidthKbps}");

            // The signal strength line is omitted when the value is null, which is the case below
            // Android Q.
            if (capabilitiesInfo.SignalStrength.HasValue)
                stringBuilder.AppendLine($"Bearer-specific signal strength: {capabilitiesInfo.SignalStrength}");

            stringBuilder.Append("Capabilities: ");
            // Enum values are joined by their names, for example "Capabilities: Internet,
            // Validated".
            stringBuilder.AppendJoin(", ", capabilitiesInfo.Capabilities);

            stringBuilder.AppendLine();
            stringBuilder.Append("Transports: ");
            stringBuilder.AppendJoin(", ", capabilitiesInfo.ActiveTransports);

            // Ends with a newline, so text appended after it starts on its own line.
            stringBuilder.AppendLine();
        }

        private string Format(DroidNetworkLinkInfo linkInfo)
        {
            return $"Interface Name: {linkInfo.InterfaceName}";
        }

        /// <summary>
        /// Used only for the Reset log message. Link and capability sections appear only when
        /// present.
        /// </summary>
        private string Format(DroidNetworkInfo info)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Droid Network Info:");
            stringBuilder.AppendLine($"Network Handle: {info.NetworkHandle}");

            if (info.LinkInfo != null)
                stringBuilder.AppendLine(Format(info.LinkInfo));

            if (info.Capabilities != null)
                AppendCapabilitiesInfoFormatted(stringBuilder, info.Capabilities);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Must be called with the lock held. Example: with 20 records stored, adding a 21st makes
        /// the count 21, which exceeds 20, so the first record is removed and 20 remain.
        /// </summary>
        private void AddLogRecord(DroidConnectivityCallbackKind kind, string additionalInfo = null)
        {
            var logRecord = new DroidConnectivityCallbackLogRecord(_localTimeService.LocalNow, kind, additionalInfo);
            _callbackLogRecords.AddLast(logRecord);
            if (_callbackLogRecords.Count > MaxLogRecords)
                _callbackLogRecords.RemoveFirst();
        }
    }
}

/*
 * Pinging is driven by readers: TryGetLastResults starts a round if none is running and returns
 * whatever the last finished round stored. A successful round replaces the results and clears the
 * exception. A failed round records its exception and keeps the older results.
 */
using System;
using System.Threading.Tasks;
using Common.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Network.Ping
{
    /// <summary>
    /// Pings the server the app talks to; each request for the results starts the next round, so a
    /// report shows the round before it.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IKnownServersPingMonitor))]
    public class KnownServersPingMonitor : IKnownServersPingMonitor
    {
        /// <summary>
        /// Each round pings ServerSettings.Host 3 times, with a 2-second timeout for each attempt.
        /// </summary>
        private const int AttemptsPerServer = 3;
        private static readonly TimeSpan _attemptTimeout = TimeSpan.FromSeconds(2);

        private readonly IPingApiWrapper _pingApiWrapper;
        private KnownServersPingResult? _lastResults;
        private Exception _lastException;
        private Task _round;

        public KnownServersPingMonitor(IPingApiWrapper pingApiWrapper)
        {
            _pingApiWrapper = pingApiWrapper;
        }

        public KnownServersPingResult? TryGetLastResults()
        {
            // Example: the first call returns null and starts a round; a call after that round has
            // finished returns its result and starts the next one.
            StartRoundIfIdle();
            return _lastResults;
        }

        public Exception TryGetLastException()
        {
            return _lastException;
        }

        private void StartRoundIfIdle()
        {
            // A round that is still running is left alone, so rounds never overlap.
            if (_round != null && !_round.IsCompleted)
            {
                return;
            }

            _round = PingAsync();
        }

        private async Task PingAsync()
        {
            try
            {
                var result = await _pingApiWrapper.PingAddressAsync(ServerSettings.Host, AttemptsPerServer, _attemptTimeout, PublicCancellationToken.None);
                _lastResults = new KnownServersPingResult(DateTime.UtcNow, new[] { result });
                _lastException = null;
            }
            catch (Exception e)
            {
                _lastException = e;
            }
        }
    }
}

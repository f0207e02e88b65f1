/*
 * Pings an address a fixed number of times in sequence and turns the event-based Ping API into a
 * single Task. Each request is sent only after the previous one completes. Statuses and successful
 * round-trip times are collected in local lists shared by the nested functions. The result carries
 * the success count, the average round trip of the successes and the name of each non-success
 * status. The cancellation token is checked only when an attempt completes, not while one is in
 * flight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using IPPingResult = Mobile.Infrastructure.Network.Ping.CustomPingResult;

namespace Mobile.Droid.miriNex.Infrastructure.Ping
{
    public class AndroidPingApiWrapper : Mobile.Infrastructure.Network.Ping.IPingApiWrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AndroidPingApiWrapper));

        /// <summary>
        /// The payload is 64 bytes, with byte i holding value i.
        /// </summary>
        private readonly byte[] _payload = Enumerable.Range(0, 64).Select(i => (byte)i).ToArray();

        /// <summary>
        /// The first ping is always sent. If times is 0, attempts becomes 1 after that reply, 1
        /// &lt; 0 is false, and the result is built with times 0.
        /// </summary>
        public Task<IPPingResult> PingAddressAsync(string address, int times, TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken)
        {
            var ping = new System.Net.NetworkInformation.Ping();
            var taskCompletionSource = new TaskCompletionSource<IPPingResult>();
            var statuses = new List<IPStatus>(times);
            var roundTrips = new List<long>(times);

            var attempts = 0;

            ping.PingCompleted += OnPingCompleted;

            SendPing();

            return taskCompletionSource.Task;

            void SendPing()
            {
                _logger.Info("Sending ping request to: " + address);

                try
                {
                    // The timeout is truncated to whole milliseconds. A timed-out request arrives
                    // as a reply with a non-success status, not as an error.
                    ping.SendAsync(address, (int)eachAttemptTimeout.TotalMilliseconds, _payload);
                }
                catch (InvalidOperationException e) when (e.Message == "Operation has been cancelled")
                {
                    // Only this exact message counts as cancellation. Any other send failure
                    // faults the task.
                    Cancel();
                }
                catch (Exception e)
                {
                    taskCompletionSource.SetException(e);
                }
            }

            void OnPingCompleted(object sender, PingCompletedEventArgs args)
            {
                if (publicCancellationToken.IsCanceled || args.Cancelled)
                {
                    Cancel();
                    return;
                }

                var exception = args.Error;
                if (exception != null)
                {
                    // An error ends the whole run, and the results of earlier attempts are
                    // dropped.
                    ping.Dispose();

                    taskCompletionSource.SetException(exception);
                    return;
                }

                // An attempt is counted even when Reply is null. Such an attempt adds no status,
                // so it appears neither as a success nor as a failure in the result.
                attempts++;

                var reply = args.Reply;
                if (reply != null)
                {
                    var status = reply.Status;
                    statuses.Add(status);

                    if (status == IPStatus.Success)
                    {
                        var roundTrip = args.Reply.RoundtripTime;
                        _logger.Info("Ping request to " + address + " successful. Roundtrip time: " + roundTrip + " ms");

                        roundTrips.Add(roundTrip);
                    }
                    else
                    {
                        _logger.Info($"Ping request to {address} failed. Status: {status}");
                    }
                }

                if (attempts < times)
                {
                    SendPing();
                }
                else
                {
                    ping.PingCompleted -= OnPingCompleted;

                    var successCount = statuses.Count(status => status == IPStatus.Success);
                    // For example, round trips of 20 ms and 31 ms average 25.5, which the long
                    // cast below stores as 25. With no successes, the average is 0.
                    var averageRoundTrip = roundTrips.Count > 0 ? roundTrips.Average() : 0;

                    var pingResult = new IPPingResult(address, times, successCount, (long)averageRoundTrip, statuses.Where(s => s != IPStatus.Success).Select(s => s.ToString()).ToArray());

                    ping.Dispose();

                    taskCompletionSource.SetResult(pingResult);
                }
            }

            // TrySetCanceled, unlike SetResult and SetException, does not throw if the task has
            // already completed.
            void Cancel()
            {
                ping.Dispose();
                taskCompletionSource.TrySetCanceled();
            }
        }
    }
}

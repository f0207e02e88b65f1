/*
 * Contract for pinging one address a given number of times, with a timeout for each attempt, under
 * a cancellation token.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Network.Ping
{
    public interface IPingApiWrapper
    {
        Task<CustomPingResult> PingAddressAsync(string address, int times, TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken);
    }
}

/*
 * Immutable list of proxy entries with its timestamp; the array is stored as passed, not copied.
 */
using System;

namespace Common.Domain.Connection
{
    public sealed class ProxyConfiguration : IProxyConfiguration
    {
        public ProxyConfiguration(DateTime timestamp, IProxyInfo[] proxies)
        {
            Timestamp = timestamp;
            Proxies = proxies;
        }

        public DateTime Timestamp { get; }

        public IProxyInfo[] Proxies { get; }
    }
}

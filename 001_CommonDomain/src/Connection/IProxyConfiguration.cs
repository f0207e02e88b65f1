using System;

namespace Common.Domain.Connection
{
    public interface IProxyConfiguration
    {
        /// <summary>
        /// When this list was made; a list fetched later replaces it.
        /// </summary>
        DateTime Timestamp { get; }

        IProxyInfo[] Proxies { get; }
    }
}

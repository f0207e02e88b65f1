namespace Common.Domain.Connection
{
    public interface IProxyInfo
    {
        /// <summary>
        /// IPv4 address; empty when only the host name is known.
        /// </summary>
        string Address { get; }

        string IpV6Address { get; }

        string Name { get; }

        string HostName { get; }

        bool IsDefault { get; }

        ProxyEnvironment[] Environments { get; }
    }
}

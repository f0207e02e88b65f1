/*
 * Immutable description of one proxy: its Address and IpV6Address, its name and host name, whether
 * it is the default, and the environments it lists. The environments array is stored as passed.
 */
namespace Common.Domain.Connection
{
    public sealed class ProxyInfo : IProxyInfo
    {
        public ProxyInfo(string address, string ipV6Address, string name, string hostName, bool isDefault, ProxyEnvironment[] environments)
        {
            Address = address;
            IpV6Address = ipV6Address;
            Name = name;
            HostName = hostName;
            IsDefault = isDefault;
            Environments = environments;
        }

        public string Address { get; }

        public string IpV6Address { get; }

        public string Name { get; }

        public string HostName { get; }

        public bool IsDefault { get; }

        public ProxyEnvironment[] Environments { get; }
    }
}

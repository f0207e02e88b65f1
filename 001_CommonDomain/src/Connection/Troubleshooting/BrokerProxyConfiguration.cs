namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// Proxies of one broker, from the older per-broker lists.
    /// </summary>
    public sealed class BrokerProxyConfiguration
    {
        public BrokerProxyConfiguration(string brokerName, IProxyInfo[] proxies)
        {
            BrokerName = brokerName;
            Proxies = proxies;
        }

        public string BrokerName { get; }

        public IProxyInfo[] Proxies { get; }
    }
}

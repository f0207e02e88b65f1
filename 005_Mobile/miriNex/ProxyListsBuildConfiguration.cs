using System;
using Common.Domain.Connection;
using Common.Domain.Connection.Troubleshooting;

namespace Mobile.miriNex
{
    /// <summary>
    /// The trading servers of this build: one live and one demo proxy on the host that the
    /// MIRINEX_SERVER_HOST environment setting names (localhost when unset).
    /// </summary>
    public sealed class ProxyListsBuildConfiguration : IProxyListsBuildConfiguration
    {
        public const string ServerHostSetting = "MIRINEX_SERVER_HOST";

        public static readonly IProxyListsBuildConfiguration Instance = new ProxyListsBuildConfiguration();

        private ProxyListsBuildConfiguration()
        {
            string host = Environment.GetEnvironmentVariable(ServerHostSetting);
            if (string.IsNullOrWhiteSpace(host))
            {
                host = "localhost";
            }

            var live = new ProxyEnvironment("live", "live");
            var demo = new ProxyEnvironment("demo", "demo");
            IProxyInfo[] proxies =
            {
                new ProxyInfo(string.Empty, null, "Local-Live", host, true, new[] { live }),
                new ProxyInfo(string.Empty, null, "Local-Demo", host, true, new[] { demo })
            };
            NewBPAConfiguration = new ProxyConfiguration(DateTime.UtcNow, proxies);
        }

        [Obsolete]
        public BrokerProxyConfiguration[] BrokerProxies { get; } = Array.Empty<BrokerProxyConfiguration>();

        public IProxyConfiguration NewBPAConfiguration { get; }
    }
}

/*
 * Holds a fixed proxy setup built once in the constructor: an empty broker proxy array and a
 * ProxyConfiguration listing proxies, each tagged with the live or demo environment it serves. The
 * static Instance exposes one shared copy, so callers can read the lists without constructing
 * their own. Both properties are get-only, so nothing changes after construction.
 */
namespace Mobile.miriNex
{
    using Common.Domain.Connection;
    using Common.Domain.Connection.Troubleshooting;
    using System;

    public sealed class ProxyListsBuildConfiguration : IProxyListsBuildConfiguration
    {
        public ProxyListsBuildConfiguration()
        {
           // Left empty; only NewBPAConfiguration carries proxy entries.
           BrokerProxies = new BrokerProxyConfiguration[]
               {
                };

            // A fixed DateTime built from a raw tick count; it becomes the first argument of the
            // ProxyConfiguration below.
            var oneMinute = new DateTime(638006547189560000);
            // Each environment is created once, and the same object is shared by every proxy entry
            // that lists it.
            var proxyEnvironmentLive = new ProxyEnvironment("live", "live");
            var proxyEnvironmentDemo = new ProxyEnvironment("demo", "demo");
            var proxyEnvironmentSandbox = new ProxyEnvironment("sandbox", "sandbox");

            // Each entry passes an address, a null second argument, a location label, a host name,
            // false, and the environments it serves; every entry here names exactly one
            // environment.
            IProxyInfo[] availableProxies = new[]
                {
                    new ProxyInfo("203.0.113.1", null, "London-12", "h1.proxy.example", false, new [] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.2", null, "London-7", "h45.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.3", null, "London-2", "h12.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.4", null, "Lille-3", "h29.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.5", null, "London-4", "h30.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.6", null, "London-3", "h24.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.7", null, "London-6", "h6.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.8", null, "Amsterdam-2", "h59.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.9", null, "Amsterdam-4", "h9.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.10", null, "Amsterdam-9", "h19.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.11", null, "London-5", "h35.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.12", null, "London-9", "h51.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.13", null, "London-8", "h50.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.14", null, "Lille-1", "h23.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.15", null, "Amsterdam-1", "h58.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.16", null, "Cologne-3", "h28.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.17", null, "Frankfurt-2", "h18.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.18", null, "Warsaw-3", "h20.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("", null, "Beijing-1", "ga-1.accel.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.19", null, "Moscow-1", "h38.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("203.0.113.20", null, "NewYork-2", "h44.proxy.example", false, new[] {proxyEnvironmentLive}),
                    new ProxyInfo("203.0.113.21", null, "NewJersey-1", "h37.proxy.example", false, new[] {proxyEnvironmentDemo}),
                    new ProxyInfo("", null, "Beijing-2", "ga-2.accel.example", false, new[] {proxyEnvironmentLive}),
                };
            // Bundles the timestamp and the proxy list into the configuration exposed through
            // NewBPAConfiguration.
            NewBPAConfiguration = new ProxyConfiguration(oneMinute, availableProxies);
        }

        /// <summary>
        /// The static initializer runs the constructor during type initialization, so this shared
        /// list is built a single time rather than on every access.
        /// </summary>
        public static readonly IProxyListsBuildConfiguration Instance = new ProxyListsBuildConfiguration();
        /// <summary>
        /// Marked obsolete, so any code reading it gets a compiler warning.
        /// </summary>
        [System.Obsolete]
        public BrokerProxyConfiguration[] BrokerProxies { get; }
        public IProxyConfiguration NewBPAConfiguration { get; }
    }


}

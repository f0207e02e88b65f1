namespace Common.Domain.Connection
{
    /// <summary>
    /// Proxy lists shipped with the build.
    /// </summary>
    public interface IProxyListsBuildConfiguration
    {
        [System.Obsolete]
        Troubleshooting.BrokerProxyConfiguration[] BrokerProxies { get; }

        IProxyConfiguration NewBPAConfiguration { get; }
    }
}

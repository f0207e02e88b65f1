namespace Core.BrokerConfiguration
{
    /// <summary>
    /// One broker the app can connect to: its names and where its server list is.
    /// </summary>
    public interface IBrokerConfiguration
    {
        /// <summary>The key the broker is known by in the configuration set.</summary>
        string Name { get; }

        string DisplayName { get; }

        /// <summary>The name of the server list; several brokers may share one.</summary>
        string ProxyListName { get; }

        string ProxyListUrl { get; }

        string WebsiteUrl { get; }
    }
}

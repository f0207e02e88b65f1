namespace Core.BrokerConfiguration
{
    /// <summary>
    /// Whether the app serves one broker or lets users open accounts with several brokers.
    /// </summary>
    public enum CrossBrokerType
    {
        None,
        CrossBroker
    }
}

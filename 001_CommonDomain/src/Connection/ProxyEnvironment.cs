namespace Common.Domain.Connection
{
    /// <summary>
    /// A server environment (live, demo, sandbox) a proxy serves.
    /// </summary>
    public sealed class ProxyEnvironment
    {
        public ProxyEnvironment(string name, string accountType)
        {
            Name = name;
            AccountType = accountType;
        }

        public string Name { get; }

        public string AccountType { get; }
    }
}

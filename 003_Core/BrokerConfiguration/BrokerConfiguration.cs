using System.Collections.Generic;

namespace Core.BrokerConfiguration
{
    /// <summary>
    /// A broker of the built-in broker table. The table gives each broker its server list, names,
    /// web site and a row of on/off switches; the switches are kept in table order in
    /// <see cref="Flags"/> (argument 4 onwards, skipping the text and number arguments).
    /// </summary>
    public sealed class BrokerConfiguration : IBrokerConfiguration
    {
        public BrokerConfiguration(
            string proxyListName,
            string displayName,
            string name,
            bool flag04,
            bool flag05,
            bool flag06,
            bool flag07,
            bool flag08,
            bool flag09,
            bool flag10,
            bool flag11,
            bool flag12,
            bool flag13,
            bool flag14,
            bool flag15,
            bool flag16,
            bool flag17,
            bool flag18,
            bool flag19,
            string alias,
            string proxyListUrl,
            bool flag22,
            bool flag23,
            bool flag24,
            string setting25,
            int setting26,
            bool flag27,
            string websiteUrl,
            bool flag29)
        {
            ProxyListName = proxyListName;
            DisplayName = displayName;
            Name = name;
            Alias = alias;
            ProxyListUrl = proxyListUrl;
            Setting25 = setting25;
            Setting26 = setting26;
            WebsiteUrl = websiteUrl;
            Flags = new[] { flag04, flag05, flag06, flag07, flag08, flag09, flag10, flag11, flag12, flag13, flag14, flag15, flag16, flag17, flag18, flag19, flag22, flag23, flag24, flag27, flag29 };
        }

        public string Name { get; }

        public string DisplayName { get; }

        public string ProxyListName { get; }

        public string ProxyListUrl { get; }

        public string WebsiteUrl { get; }

        /// <summary>Another name of the broker, empty for most.</summary>
        public string Alias { get; }

        public string Setting25 { get; }

        public int Setting26 { get; }

        public IReadOnlyList<bool> Flags { get; }
    }
}

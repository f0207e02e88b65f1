/*
 * A watchlist as stored in the cloud: its name, broker and symbol order.
 */
namespace Common.Domain.CId.Watchlist
{
    public class CIdCloudWatchlist : CIdCloudObject
    {
        public string Name { get; set; }

        public string BrokerName { get; set; }

        public string[] Symbols { get; set; } = new string[0];
    }
}

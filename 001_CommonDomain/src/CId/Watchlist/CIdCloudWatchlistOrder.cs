namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Order of the user's watchlists, by watchlist id.
    /// </summary>
    public class CIdCloudWatchlistOrder : CIdCloudObject
    {
        public string BrokerName { get; set; }

        public long[] WatchlistIds { get; set; } = new long[0];
    }
}

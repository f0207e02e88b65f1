namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Model for watchlist that is synced with cloud
    /// </summary>
    public interface IDynamicWatchlistModel : IWatchlistModel
    {
        /// <summary>
        /// The name of broker, this watchlist belongs to
        /// </summary>
        string BrokerName { get; }

        /// <summary>
        /// Position of this watchlist in list
        /// </summary>
        int SortOrder { get; }
        /// <summary>
        /// Cloud identity of the watchlist; Updated fires for any change other than this.
        /// </summary>
        long Id { get; }
        /// <summary>
        /// Cloud object version returned by create and update calls.
        /// </summary>
        long Version { get; }
    }
}

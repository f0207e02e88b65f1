namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Listener subscribed through IWatchlistModel.SymbolsChangedEvent.
    /// </summary>
    public interface ISymbolsChangedEventListener
    {
        /// <summary>
        /// Event occurs when order of symbols changed for watchlist.
        /// </summary>
        /// <param name="key">Key of changed watchlist.</param>
        void OnSymbolsChanged(string key);
    }
}

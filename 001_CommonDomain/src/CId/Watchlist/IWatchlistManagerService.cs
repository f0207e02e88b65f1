/*
 * Declares watchlist editing operations. Creation is the only one that returns a promise, with the
 * new model as its value; removing, renaming and editing symbols return nothing to await.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using System;
using System.Collections.Generic;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Service that provides methods for manipulating watchlists and orders
    /// </summary>
    public interface IWatchlistManagerService : IReadyStatusProvider, IDisposable
    {
        /// <summary>
        /// Takes a broker name alongside the initial symbols, so each new watchlist is created for
        /// a given broker.
        /// </summary>
        IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols);

        void RemoveWatchlist(IDynamicWatchlistModel model);

        void RenameWatchlist(IDynamicWatchlistModel model, string newName);

        void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol);

        void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol);
        /// <summary>
        /// The Before and After moves take a target symbol, and the moved symbol is placed next to
        /// it.
        /// </summary>
        void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol);
        void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol);
    }
}

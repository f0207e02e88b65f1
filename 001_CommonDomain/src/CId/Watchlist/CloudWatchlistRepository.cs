using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// The user's own watchlists and the changes made to them, kept for the app's run.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICloudWatchlistRepository), typeof(IWatchlistManagerService))]
    public sealed class CloudWatchlistRepository : ReadyStatusProviderBase, ICloudWatchlistRepository, IWatchlistManagerService
    {
        private readonly RepositoryItemsCollection<IDynamicWatchlistModel> _watchlists = new RepositoryItemsCollection<IDynamicWatchlistModel>();
        private long _nextId = 1;

        public CloudWatchlistRepository()
        {
            IsReady = true;
        }

        public event Action OrderChanged;

        public event Action<IDynamicWatchlistModel> Updated;

        public IRepositoryItems<IDynamicWatchlistModel> Watchlists => _watchlists;

        public IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols)
        {
            var promise = new Promise<ValuePromiseResult<IDynamicWatchlistModel>>();
            if (string.IsNullOrWhiteSpace(watchListName))
            {
                promise.RaiseCompleted(new ValuePromiseResult<IDynamicWatchlistModel>(false, null));
                return promise;
            }

            var watchlist = new WatchlistModel(_nextId++, watchListName, immutableSimplifiedBrokerName, _watchlists.Count, true, symbols.Distinct());
            _watchlists.Add(watchlist);
            OrderChanged?.Invoke();
            promise.RaiseCompleted(new ValuePromiseResult<IDynamicWatchlistModel>(true, watchlist));
            return promise;
        }

        public void RemoveWatchlist(IDynamicWatchlistModel model)
        {
            if (_watchlists.Remove(model))
            {
                OrderChanged?.Invoke();
            }
        }

        public void RenameWatchlist(IDynamicWatchlistModel model, string newName)
        {
            if (model is WatchlistModel watchlist && !string.IsNullOrWhiteSpace(newName))
            {
                watchlist.Rename(newName);
                Updated?.Invoke(watchlist);
            }
        }

        public void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            if (!model.Symbols.Contains(symbol))
            {
                Change(model, model.Symbols.Append(symbol));
            }
        }

        public void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            Change(model, model.Symbols.Where(s => s != symbol));
        }

        public void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol)
        {
            Move(model, symbol, targetSymbol, 0);
        }

        public void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol)
        {
            Move(model, symbol, targetSymbol, 1);
        }

        public void Dispose()
        {
            _watchlists.Clear();
        }

        private void Move(IDynamicWatchlistModel model, string symbol, string targetSymbol, int offset)
        {
            List<string> symbols = model.Symbols.Where(s => s != symbol).ToList();
            int target = symbols.IndexOf(targetSymbol);
            if (target < 0 || !model.Symbols.Contains(symbol))
            {
                return;
            }

            symbols.Insert(target + offset, symbol);
            Change(model, symbols);
        }

        private void Change(IDynamicWatchlistModel model, IEnumerable<string> symbols)
        {
            if (model is WatchlistModel watchlist)
            {
                watchlist.SetSymbols(symbols);
                Updated?.Invoke(watchlist);
            }
        }
    }
}

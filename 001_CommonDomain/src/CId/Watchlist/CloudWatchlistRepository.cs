/*
 * Keeps the user's cloud watchlists for the app's broker in memory and writes each change back
 * through the cloud watchlist service. On every ready event it fetches the lists, then the stored
 * order, and rebuilds the collection sorted by that order. Creating a list appends it and saves
 * the order. Renames and symbol changes save the edited list and raise Updated, while removal
 * deletes the list and raises OrderChanged. Server writes other than creation are not awaited, so
 * the local state changes at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// The user's own watchlists, kept in the cloud storage with their order: loaded at each sign-in (ready once
    /// loaded), and each change saved there. A sign-out empties them.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICloudWatchlistRepository), typeof(IWatchlistManagerService))]
    public sealed class CloudWatchlistRepository : ReadyStatusProviderBase, ICloudWatchlistRepository, IWatchlistManagerService
    {
        private readonly RepositoryItemsCollection<IDynamicWatchlistModel> _watchlists = new RepositoryItemsCollection<IDynamicWatchlistModel>();
        private readonly ICloudWatchlistService _service;
        private readonly ICIdMainConnectionManager _connection;
        private readonly string _brokerName;
        private CIdCloudWatchlistOrder _order;

        public CloudWatchlistRepository(ICloudWatchlistService service, ICIdMainConnectionManager connection, IBuildConfiguration buildConfiguration)
        {
            _service = service;
            _connection = connection;
            // Loads and saved orders always use the build's broker name; CreateWatchlist instead
            // stores the broker name it is given.
            _brokerName = buildConfiguration.OriginalImmutableSimplifiedName;
            _connection.Ready += Load;
            _connection.NotReady += OnNotReady;
            if (_connection.IsReady)
            {
                Load();
            }
        }

        public event Action OrderChanged;

        public event Action<IDynamicWatchlistModel> Updated;

        public IRepositoryItems<IDynamicWatchlistModel> Watchlists => _watchlists;

        public IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols)
        {
            var promise = new Promise<ValuePromiseResult<IDynamicWatchlistModel>>();
            // A blank name fails at once, without any request.
            if (string.IsNullOrWhiteSpace(watchListName))
            {
                promise.RaiseCompleted(new ValuePromiseResult<IDynamicWatchlistModel>(false, null));
                return promise;
            }

            // Duplicates are dropped before sending: A, B, A becomes A, B.
            string[] distinct = symbols.Distinct().ToArray();
            _service.CreateWatchList(new CIdCloudWatchlist { Name = watchListName, BrokerName = immutableSimplifiedBrokerName, Symbols = distinct }).OnCompleted(result =>
            {
                if (!result.Succeed)
                {
                    promise.RaiseCompleted(new ValuePromiseResult<IDynamicWatchlistModel>(false, null));
                    return;
                }

                // The new list takes the next position, equal to the current count, and the whole
                // order is then saved with it at the end.
                var watchlist = new WatchlistModel(result.Value.Id, watchListName, immutableSimplifiedBrokerName, _watchlists.Count, true, distinct);
                _watchlists.Add(watchlist);
                SaveOrder();
                OrderChanged?.Invoke();
                promise.RaiseCompleted(new ValuePromiseResult<IDynamicWatchlistModel>(true, watchlist));
            });
            return promise;
        }

        public void RemoveWatchlist(IDynamicWatchlistModel model)
        {
            if (_watchlists.Remove(model))
            {
                // The delete carries the list's version; the local list is gone whether or not the
                // server call succeeds.
                _service.RemoveWatchList(new CIdCloudObject { Id = model.Id, Version = model.Version });
                OrderChanged?.Invoke();
            }
        }

        public void RenameWatchlist(IDynamicWatchlistModel model, string newName)
        {
            // Only models this repository built can change; other implementations and blank names
            // are ignored.
            if (model is WatchlistModel watchlist && !string.IsNullOrWhiteSpace(newName))
            {
                watchlist.Rename(newName);
                Save(watchlist);
                Updated?.Invoke(watchlist);
            }
        }

        public void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            // Adding a symbol that is already present does nothing.
            if (!model.Symbols.Contains(symbol))
            {
                Change(model, model.Symbols.Append(symbol));
            }
        }

        public void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            // Removes every occurrence; the list is saved and Updated is raised even when the
            // symbol was not in it.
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
            _connection.Ready -= Load;
            _connection.NotReady -= OnNotReady;
            _watchlists.Clear();
        }

        /// <summary>Reads the user's watchlists of the app's broker and shows them in the order kept with them.</summary>
        private void Load()
        {
            // The order is requested only after the lists arrive, and nothing changes unless both
            // requests succeed.
            _service.GetAllWatchLists(_brokerName).OnCompleted(lists => _service.GetAllWatchListsOrder(_brokerName).OnCompleted(orders =>
            {
                if (!lists.Succeed || !orders.Succeed)
                {
                    return;
                }

                // Only the first order record returned is used.
                _order = orders.Value.FirstOrDefault();
                List<long> order = _order?.WatchlistIds.ToList() ?? new List<long>();
                // Lists named in the stored order come first, by their position in it, and the
                // rest follow by id. Example: an order of 7, 3 and lists 1, 3, 5, 7 give 7, 3, 1,
                // 5.
                CIdCloudWatchlist[] sorted = lists.Value.OrderBy(w => order.Contains(w.Id) ? order.IndexOf(w.Id) : int.MaxValue).ThenBy(w => w.Id).ToArray();
                _watchlists.Clear();
                for (int i = 0; i < sorted.Length; i++)
                {
                    _watchlists.Add(new WatchlistModel(sorted[i].Id, sorted[i].Name, sorted[i].BrokerName, i, true, sorted[i].Symbols));
                }

                IsReady = true;
                OrderChanged?.Invoke();
            }));
        }

        private void OnNotReady()
        {
            // Only a sign-out clears the lists and forgets the order; a dropped connection keeps
            // them.
            if (_connection.LoggedInUser == null)
            {
                IsReady = false;
                _order = null;
                _watchlists.Clear();
            }
        }

        private void Save(WatchlistModel watchlist)
        {
            _service.UpdateWatchList(new CIdCloudWatchlist
            {
                Id = watchlist.Id, Version = watchlist.Version, Name = watchlist.Name, BrokerName = watchlist.BrokerName, Symbols = watchlist.Symbols
            });
        }

        private void SaveOrder()
        {
            long[] ids = _watchlists.Select(w => w.Id).ToArray();
            if (_order == null)
            {
                var order = new CIdCloudWatchlistOrder { BrokerName = _brokerName, WatchlistIds = ids };
                _order = order;
                // The first save creates the order record; its id is filled in when the reply
                // arrives, or set to 0 on failure.
                _service.CreateWatchListOrder(order).OnCompleted(result => order.Id = result.Succeed ? result.Value.Id : 0);
            }
            else
            {
                // Later saves send the whole id sequence in collection order.
                _order.WatchlistIds = ids;
                _service.UpdateWatchListOrder(_order);
            }
        }

        private void Move(IDynamicWatchlistModel model, string symbol, string targetSymbol, int offset)
        {
            // Example: with symbols A, B, C, D, moving D before B removes D, finds B at index 1
            // and inserts at 1, giving A, D, B, C; moving D after B inserts at 2, giving A, B, D,
            // C.
            List<string> symbols = model.Symbols.Where(s => s != symbol).ToList();
            int target = symbols.IndexOf(targetSymbol);
            // Nothing happens when the target is missing, when the symbol is not in the list, or
            // when symbol and target are the same, since the target was then removed along with
            // the symbol.
            if (target < 0 || !model.Symbols.Contains(symbol))
            {
                return;
            }

            symbols.Insert(target + offset, symbol);
            Change(model, symbols);
        }

        private void Change(IDynamicWatchlistModel model, IEnumerable<string> symbols)
        {
            // Models not built here are skipped without saving or raising Updated.
            if (model is WatchlistModel watchlist)
            {
                watchlist.SetSymbols(symbols);
                Save(watchlist);
                Updated?.Invoke(watchlist);
            }
        }
    }
}

/*
 * Keeps one combined list of watchlists: a synthetic popular-markets watchlist first, followed by
 * the cloud watchlists. Until both source repositories report ready, the list holds only the
 * cached watchlist model. Every order change, readiness signal or cloud collection change rebuilds
 * the whole list and resets the items, and Dispose detaches those handlers.
 */
namespace Common.Domain.Watchlist
{
    using System.Collections.Generic;
    using System.Linq;
    using CId.Watchlist;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Extensions;
    using System;

    /// <summary>
    /// Exported as a singleton, so one instance and one set of event subscriptions serve every
    /// resolve.
    /// </summary>
    [Export(typeof(IAllWatchlistRepository), InstanceKind.Singleton)]
    public class AllWatchlistRepository : IAllWatchlistRepository, IDisposable
    {
        #region Static members

        private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger();

        #endregion

        #region Fields

        private readonly CachedWatchlistModel _cachedWatchlist;
        private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
        private readonly ResettableRepositoryItems<IWatchlistModel> _items;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;

        #endregion

        #region Construction

        public AllWatchlistRepository(ICloudWatchlistRepository cloudWatchlistRepository, IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository, CachedWatchlistModel cachedWatchlist)
        {
            _cloudWatchlistRepository = cloudWatchlistRepository;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _cachedWatchlist = cachedWatchlist;

            _items = new ResettableRepositoryItems<IWatchlistModel>();
            

            // if watchlists/order was already received, it will be processed immediately, otherwise - will be processed on Ready
            RecreateItemsIfNeeded();

            // All four events route to the same rebuild, since any of them can change readiness or
            // the cloud list contents.
            _cloudWatchlistRepository.OrderChanged += RecreateItemsIfNeeded;
            _cloudWatchlistRepository.Ready += RecreateItemsIfNeeded;
            _cloudWatchlistRepository.Watchlists.Changed += RecreateItemsIfNeeded;
            _popularMarketsWatchlistRepository.Ready += RecreateItemsIfNeeded;
        }

        #endregion

        #region Properties

        public IResettableRepositoryItems<IWatchlistModel> Items => _items;

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds unconditionally: ResetItems receives a fresh sequence on every call, even if
        /// nothing changed.
        /// </summary>
        private void RecreateItemsIfNeeded()
        {
            var newItems = TryRecreateCloudAndSyntheticWatchlists();
            _logger.Info("AllWatchlistRepository.ResetItems");
            _items.ResetItems(newItems);
        }

        private IEnumerable<IWatchlistModel> TryRecreateCloudAndSyntheticWatchlists()
        {
            // Both sources must be ready; if either is not, for example popular markets ready but
            // cloud still loading, the cached model wrapped by AsArray stands in.
            if (!_popularMarketsWatchlistRepository.IsReady || !_cloudWatchlistRepository.IsReady)
            {
                return _cachedWatchlist.AsArray<IWatchlistModel>();
            }

            var syntheticWatchlist = new IWatchlistModel[] { _popularMarketsWatchlistRepository.WatchlistModel };
            var cloudWatchlist = _cloudWatchlistRepository.Watchlists;

            // Concat is deferred: the cloud collection is enumerated only when the result is
            // enumerated, not at this line.
            return Enumerable.Concat<IWatchlistModel>(syntheticWatchlist, cloudWatchlist);
        }

        #endregion

        /// <summary>
        /// Removes the same four handlers added in the constructor so the repositories stop calling
        /// into this instance.
        /// </summary>
        public void Dispose()
        {
            _cloudWatchlistRepository.OrderChanged -= RecreateItemsIfNeeded;
            _cloudWatchlistRepository.Ready -= RecreateItemsIfNeeded;
            _cloudWatchlistRepository.Watchlists.Changed -= RecreateItemsIfNeeded;
            _popularMarketsWatchlistRepository.Ready -= RecreateItemsIfNeeded;
        }
    }
}

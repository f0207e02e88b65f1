/*
 * Keeps the ids of the user's favourite strategies in memory for the whole app. The ids are
 * fetched from the copy trading connection each time it becomes ready, and also at construction if
 * it already is. Toggle changes the local list at once, raises Changed and sends the new mark
 * without waiting for a reply. Favorites resolves the ids through the strategy repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The strategies the user marked as favourite, kept for the user on the copy trading service: loaded when the user
    /// signs in, each mark sent as it is made.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FavoriteStrategyProvidersStore))]
    public sealed class FavoriteStrategyProvidersStore
    {
        private readonly CopyTradingConnection _connection;
        private readonly IStrategyProviderRepository _strategyProviders;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// The order is the server's order, with strategies toggled on since then appended at the
        /// end.
        /// </summary>
        private List<long> _favoriteIds = new List<long>();

        public FavoriteStrategyProvidersStore(CopyTradingConnection connection, IStrategyProviderRepository strategyProviders, IMainThreadDispatcher mainThreadDispatcher)
        {
            _connection = connection;
            _strategyProviders = strategyProviders;
            _mainThreadDispatcher = mainThreadDispatcher;
            _connection.Ready += () => _ = LoadAsync();
            // Ids can load before their strategies exist in the repository, so lists are told to
            // resolve Favorites again once the repository's readiness changes.
            _strategyProviders.IsReadyChanged += () => Changed?.Invoke();
            if (_connection.IsReady)
            {
                _ = LoadAsync();
            }
        }

        public event Action Changed;

        /// <summary>
        /// A new list is built on each read, and ids with no known strategy are skipped.
        /// </summary>
        public IReadOnlyList<IStrategyProvider> Favorites => _favoriteIds.Select(_strategyProviders.Find).Where(s => s != null).ToList();

        public bool IsFavorite(IStrategyProvider strategyProvider) => _favoriteIds.Contains(strategyProvider.Id);

        public void Toggle(IStrategyProvider strategyProvider)
        {
            // isFavorite is the new state. Removing first and adding only when marking keeps each
            // id in the list at most once.
            bool isFavorite = !IsFavorite(strategyProvider);
            _favoriteIds.Remove(strategyProvider.Id);
            if (isFavorite)
            {
                _favoriteIds.Add(strategyProvider.Id);
            }

            Changed?.Invoke();
            // Not awaited: the list and the Changed listeners already reflect the toggle before
            // the service answers.
            _ = _connection.SendAsync("SetFavoriteStrategy", new { strategyProviderId = strategyProvider.Id, isFavorite }, PublicCancellationToken.None);
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetFavoriteStrategies", null, PublicCancellationToken.None);
            // Returns to the main thread before the list is replaced and Changed is raised, so
            // handlers that update views run there.
            await _mainThreadDispatcher.YieldAsync();
            if (result.Succeed)
            {
                // The whole list is replaced by the server's answer, and a failed request keeps
                // the previous list.
                _favoriteIds = result.Response.GetProperty("strategyProviderIds").Deserialize<List<long>>();
                Changed?.Invoke();
            }
        }
    }
}

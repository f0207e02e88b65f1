/*
 * Keeps the list of strategies from the copy trading connection. It reloads each time the
 * connection becomes ready, and once at construction if the connection is already ready. A reload
 * sends GetStrategyProviders and reads the strategyProviders array. Each strategy whose id is
 * already known is updated in place and kept, so references held elsewhere stay valid. The new
 * list then replaces the old one in a single assignment, and the repository marks itself ready.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// Loads the strategies each time the user signs in; a strategy keeps its object across loads.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IStrategyProviderRepository), typeof(StrategyProviderRepository))]
    public class StrategyProviderRepository : ReadyStatusProviderBase, IStrategyProviderRepository
    {
        private readonly CopyTradingConnection _connection;
        /// <summary>
        /// Replaced whole on each reload and never changed in place, so a reader holding the old
        /// list sees a consistent set.
        /// </summary>
        private List<StrategyProvider> _strategyProviders = new List<StrategyProvider>();

        public StrategyProviderRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            // The reload task is discarded, so its completion or failure is not observed by the
            // constructor or the event.
            _connection.Ready += () => _ = ReloadAsync();
            if (_connection.IsReady)
            {
                _ = ReloadAsync();
            }
        }

        public IReadOnlyList<IStrategyProvider> StrategyProviders => _strategyProviders;

        /// <summary>
        /// Returns null when no strategy has that id, which includes every id before the first
        /// successful load.
        /// </summary>
        public IStrategyProvider Find(long id) => _strategyProviders.FirstOrDefault(s => s.Id == id);

        public async Task ReloadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetStrategyProviders", null, PublicCancellationToken.None);
            // On failure the previous list and ready state stay as they were.
            if (!result.Succeed)
            {
                return;
            }

            StrategyProvider[] loaded = result.Response.GetProperty("strategyProviders").Deserialize<StrategyProvider[]>(CopyTradingConnection.Options);
            var strategyProviders = new List<StrategyProvider>();
            foreach (StrategyProvider strategyProvider in loaded)
            {
                // Linear search for each loaded item. Strategies absent from the new response are
                // not carried into the new list.
                StrategyProvider known = _strategyProviders.FirstOrDefault(s => s.Id == strategyProvider.Id);
                known?.UpdateFrom(strategyProvider);
                strategyProviders.Add(known ?? strategyProvider);
            }

            _strategyProviders = strategyProviders;
            // Set only after a successful load; a failed request leaves it unchanged.
            IsReady = true;
        }
    }
}

/*
 * Answers asset lookups from the symbol list and mirrors the connection's readiness into IsReady.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Repositories.Assets
{
    /// <summary>
    /// The assets of the broker's symbols (the currencies they quote and are quoted in), found by name once the symbols
    /// are loaded; ready while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAssetRepository))]
    public sealed class AssetRepository : ReadyStatusProviderBase, IAssetRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly SymbolRepository _symbolRepository;

        public AssetRepository(CopyTradingConnection connection, SymbolRepository symbolRepository)
        {
            _connection = connection;
            _symbolRepository = symbolRepository;
            // Subscribing and then calling the handler once sets IsReady from the current state,
            // so readiness is right even if the connection was ready before this was built.
            _connection.IsReadyChanged += OnConnectionReadyChanged;
            OnConnectionReadyChanged();
        }

        public async Task<AssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken)
        {
            // The plain token is wrapped for the symbol repository, and the symbols are asked for
            // again on every call.
            IReadOnlyCollection<ISymbol> symbols = await _symbolRepository.TryGetSymbolsAsync(new PublicCancellationToken(cancellationToken));
            // Quote assets are searched before base assets, and the first name match wins,
            // ignoring case; with no match the result holds null.
            IAsset asset = symbols.Select(s => s.QuoteAsset).Concat(symbols.Select(s => s.BaseAsset))
                .FirstOrDefault(a => string.Equals(a.Name, assetName, StringComparison.OrdinalIgnoreCase));
            return new AssetPromiseResult(asset);
        }

        private void OnConnectionReadyChanged()
        {
            IsReady = _connection.IsReady;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.Aliases
{
    /// <summary>
    /// The aliases of the broker's symbols, taken from the symbols the server lists once the user is signed in; a load
    /// that finds none is tried again on the next request.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ILazySymbolAliasesRepository))]
    public sealed class LazySymbolAliasesRepository : ReadyStatusProviderBase, ILazySymbolAliasesRepository
    {
        private readonly SymbolRepository _symbolRepository;
        private int _isLoading;

        public LazySymbolAliasesRepository(SymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public IReadOnlyCollection<ISymbolAliases> Items { get; private set; } = new ISymbolAliases[0];

        public void LoadSymbolAliasesIfNeeded()
        {
            if (Items.Count == 0 && Interlocked.Exchange(ref _isLoading, 1) == 0)
            {
                _ = LoadAsync();
            }
        }

        private async Task LoadAsync()
        {
            IReadOnlyCollection<ISymbol> symbols = await _symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            Items = symbols.OfType<ISymbolAliases>().ToArray();
            _isLoading = 0;
            IsReady = true;
        }
    }
}

using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.Aliases
{
    /// <summary>
    /// Loads the aliases on first request; ready once loaded.
    /// </summary>
    public interface ILazySymbolAliasesRepository : IReadyStatusProviderExtended
    {
        IReadOnlyCollection<ISymbolAliases> Items { get; }

        void LoadSymbolAliasesIfNeeded();
    }
}

using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// The state of a symbol and the icon that shows it.
    /// </summary>
    public interface ISymbolStatusViewModel
    {
        SymbolState SymbolState { get; }

        SymbolStatusIcon SymbolStatusIcon { get; }
    }
}

/*
 * Chooses a status icon from the symbol state. Close-only and widened-spread states get their own
 * icons, and every other state gets the plain one. Both values are fixed at construction.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolStatusViewModel : ISymbolStatusViewModel
    {
        public SymbolStatusViewModel(SymbolState symbolState)
        {
            SymbolState = symbolState;
            SymbolStatusIcon = symbolState == SymbolState.CloseOnly ? SymbolStatusIcon.RealCloseOnly
                : symbolState == SymbolState.WidenedSpread ? SymbolStatusIcon.RealWidened
                : SymbolStatusIcon.Real;
        }

        public SymbolState SymbolState { get; }

        public SymbolStatusIcon SymbolStatusIcon { get; }
    }
}

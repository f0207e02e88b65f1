using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// The market state of a symbol as a list row shows it.
    /// </summary>
    public sealed class SymbolStatusInfo
    {
        public SymbolStatusInfo(SymbolState symbolState)
        {
            SymbolState = symbolState;
        }

        public SymbolState SymbolState { get; }
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// The close filter with the symbols to close positions of.
    /// </summary>
    public interface IExtendedCloseFilteredPositionsViewModel : ICloseFilteredPositionsViewModel
    {
        ISymbolSearchViewModel SymbolSearchViewModel { get; }
    }
}

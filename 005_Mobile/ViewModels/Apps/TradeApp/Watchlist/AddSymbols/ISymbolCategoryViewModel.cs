namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    /// <summary>
    /// A group of the symbol picker nested in an asset class.
    /// </summary>
    public interface ISymbolCategoryViewModel
    {
        string Name { get; }
    }
}

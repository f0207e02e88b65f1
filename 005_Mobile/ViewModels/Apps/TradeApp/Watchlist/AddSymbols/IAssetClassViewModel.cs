namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    /// <summary>
    /// A top-level group of the symbol picker.
    /// </summary>
    public interface IAssetClassViewModel
    {
        string Name { get; }
    }
}

namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
    public interface IElronexQuickTradeSettingsTabViewModel : IQuickTradeSettingsTabViewModel
    {
        /// <summary>Whether quick trade also covers market orders that close a position.</summary>
        bool IsMarketOrderEnabled { get; set; }
    }
}

/*
 * Extends the quick trade tab contract with a market range control.
 */
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IGenericQuickTradeSettingsTabViewModel : IQuickTradeSettingsTabViewModel
    {
        IMarketRangeViewModel MarketRangeViewModel { get; }
    }
}

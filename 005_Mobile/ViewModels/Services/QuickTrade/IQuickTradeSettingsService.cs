using Mobile.ViewModels.Controls.Protection.StopLoss;

namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>
    /// The kept quick trade settings: whether a tap on a trade button trades at once, and the protection and
    /// market range such trades get.
    /// </summary>
    public interface IQuickTradeSettingsService
    {
        bool IsEnabled { get; set; }

        QuickTradeMode Mode { get; set; }

        /// <summary>Whether quick trade also sends market orders that close a position.</summary>
        bool IsMarketOrderEnabled { get; set; }

        bool IsStopLossEnabled { get; set; }

        decimal StopLossPips { get; set; }

        bool IsTrailingStopLoss { get; set; }

        OrderTriggerMethod StopLossTriggerMethod { get; set; }

        bool IsTakeProfitEnabled { get; set; }

        decimal TakeProfitPips { get; set; }

        bool IsMarketRangeEnabled { get; set; }

        decimal MarketRangePips { get; set; }
    }
}

using Common.Domain.Symbols.Trend;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    /// <summary>
    /// The symbol's prices turned upside down (1 / ask, 1 / bid).
    /// </summary>
    public interface IInvertedRateViewModel
    {
        IValueViewModel<string> Bid { get; }

        IValueViewModel<string> Ask { get; }

        IValueViewModel<TrendDirection> BidTrendDirection { get; }

        IValueViewModel<TrendDirection> AskTrendDirection { get; }
    }
}

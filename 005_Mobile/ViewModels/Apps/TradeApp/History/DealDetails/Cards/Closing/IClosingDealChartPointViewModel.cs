using System;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// One fill of the deal on the chart: when, at what price, which side and how much.
    /// </summary>
    public interface IClosingDealChartPointViewModel
    {
        DateTime Time { get; }

        double Price { get; }

        TradeSide TradeSide { get; }

        string PriceDisplayName { get; }

        string Volume { get; }
    }
}

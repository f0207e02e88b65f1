/*
 * What the views need to draw a position's entry line: panel, colours, entry price as a double,
 * opening time in UTC, side, and its details label.
 */
using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public interface IPositionEntryPriceViewModel : IChartPriceScrollableViewModel, INotifyPropertyChanged
    {
        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        double Price { get; }

        DateTime TimeInUtc { get; }

        TradeSide TradeSide { get; }

        IPositionDetailsViewModel PositionDetails { get; }
    }
}

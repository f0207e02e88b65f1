/*
 * What the views need to draw a pending order's entry line: panel, colours, price, side, line
 * colour, whether the order is valid at current prices, and its details label.
 */
using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IPendingOrderEntryPriceViewModel : IChartPriceScrollableViewModel, INotifyPropertyChanged
    {
        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        double Price { get; }

        TradeSide TradeSide { get; }

        ProtectionColor OrderColor { get; }

        bool IsValidOrder { get; }

        IPendingOrderDetailsViewModel PendingOrderDetails { get; }
    }
}

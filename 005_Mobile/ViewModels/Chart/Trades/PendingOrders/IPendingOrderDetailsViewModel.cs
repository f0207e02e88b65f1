/*
 * What the details label of a pending order shows: its type and side, its size, whether it is
 * selected, and a close command.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IPendingOrderDetailsViewModel : INotifyPropertyChanged
    {
        PendingOrderTypeWithTradeSide OrderTypeWithTradeSide { get; }

        IValueViewModel<string> FormattedSizeViewModel { get; }

        bool IsSelected { get; }

        IMobileCommand CloseCommand { get; }
    }
}

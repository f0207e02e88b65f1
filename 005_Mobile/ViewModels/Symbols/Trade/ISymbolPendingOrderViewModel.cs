using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Controls.SizeControl;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// A pending order being set up in place: its side, size and the button that places it.
    /// </summary>
    public interface ISymbolPendingOrderViewModel : INotifyPropertyChanged
    {
        TradeSide TradeSide { get; set; }

        bool IsSellEnabled { get; }

        ISizeViewModel SizeViewModel { get; }

        string CreateOrderButtonTitle { get; }

        IMobileCommand PlaceOrderCommand { get; }
    }
}

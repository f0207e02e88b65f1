using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// An open position row: symbol, size, side, entry price and time, net profit; tap for its
    /// details, the cross to close it.
    /// </summary>
    public interface IPositionViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        IValueViewModel<string> FormattedSize { get; }

        TradeSide Side { get; }

        decimal Price { get; }

        IValueViewModel<DateTime?> EntryTime { get; }

        decimal NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        IMobileCommand CloseSingleTapCommand { get; }

        IMobileCommand CloseDoubleTapCommand { get; }

        IMobileCommand ShowPositionDetailsCommand { get; }
    }
}

using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// A closed deal of the history: symbol, side, size, net result, opening and closing time.
    /// </summary>
    public interface IDealViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        TradeSide Side { get; }

        IValueViewModel<string> FormattedSize { get; }

        decimal Size { get; }

        decimal NetPL { get; }

        IValueViewModel<DateTime?> OpeningTime { get; }

        IValueViewModel<DateTime?> ClosingTime { get; }

        IMobileCommand ShowDealDetailsCommand { get; }
    }
}

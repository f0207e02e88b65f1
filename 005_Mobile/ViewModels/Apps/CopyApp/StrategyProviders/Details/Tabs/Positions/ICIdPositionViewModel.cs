/*
 * Contract of one row in the positions list; Position exposes the underlying domain record so the
 * details page can show the separate charges that the row's summed Profit folds together.
 */
using System;
using System.ComponentModel;
using Common.Domain.Copy.StrategyProviders.Trading;
using Common.Domain.Traders;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    /// <summary>
    /// An open position of the strategy.
    /// </summary>
    public interface ICIdPositionViewModel : INotifyPropertyChanged
    {
        StrategyProviderPosition Position { get; }

        string SymbolName { get; }

        TradeSide TradeSide { get; }

        decimal Volume { get; }

        decimal Profit { get; }

        decimal EntryPrice { get; }

        DateTime OpenDateTime { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}

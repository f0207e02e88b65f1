/*
 * Read-only contract for one closed deal of a strategy: side, symbol, size, net profit or loss,
 * and opening and closing times, which may be null.
 */
using System;
using System.ComponentModel;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    /// <summary>
    /// A closed deal of the strategy.
    /// </summary>
    public interface IStrategyProviderDealViewModel : INotifyPropertyChanged
    {
        TradeSide Side { get; }

        string SymbolName { get; }

        decimal Size { get; }

        decimal NetPL { get; }

        DateTime? OpeningTime { get; }

        DateTime? ClosingTime { get; }
    }
}

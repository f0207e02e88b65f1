/*
 * Shows a symbol's trade statistics as label and value rows in two steps. The cached statistics
 * are turned into rows at construction, and then a server load replaces them and announces Items.
 * Both steps go through ToItems, so the rows and their formats are the same either way. Missing
 * statistics give an empty list rather than null.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Symbols.TradeStatistics;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// The symbol's trade statistics: those kept from the last load at once, then those the server gives now.
    /// </summary>
    public sealed class SymbolOverviewTradeStatisticsCardViewModel : ViewModelBase, ISymbolOverviewTradeStatisticsCardViewModel
    {
        public SymbolOverviewTradeStatisticsCardViewModel(string symbolName, ISymbolTradeStatisticsRepository repository)
        {
            Items = ToItems(repository.GetCached(symbolName));
            // The load is not awaited, so the cached rows, or none, show until it ends.
            _ = LoadAsync(symbolName, repository);
        }

        public IEnumerable Items { get; private set; }

        private async Task LoadAsync(string symbolName, ISymbolTradeStatisticsRepository repository)
        {
            Items = ToItems(await repository.LoadAsync(symbolName, PublicCancellationToken.None));
            RaisePropertyChanged(nameof(Items));
        }

        private static IServerTradeStatisticItemViewModel[] ToItems(SymbolTradeStatistics statistics)
        {
            // With nothing cached yet, or nothing loaded, the card has no rows.
            if (statistics == null)
            {
                return Array.Empty<IServerTradeStatisticItemViewModel>();
            }

            // Counts use N0 and money uses N2 in the user's culture, so a net profit of 1234.5
            // shows as 1,234.50 USD in en-US.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The rows follow a fixed order. An absent average trade or duration shows as a dash.
            // The duration uses the invariant culture, so 1 day 2 hours 5 minutes reads 1d 02h
            // 05m.
            return new IServerTradeStatisticItemViewModel[]
            {
                new ServerTradeStatisticItemViewModel(MobileStrings.BacktestingView_TotalTrades, statistics.Trades.ToString("N0", culture)),
                new ServerTradeStatisticItemViewModel(MobileStrings.Buy, statistics.BuyTrades.ToString("N0", culture)),
                new ServerTradeStatisticItemViewModel(MobileStrings.Sell, statistics.SellTrades.ToString("N0", culture)),
                new ServerTradeStatisticItemViewModel(MobileStrings.WinningTrades, statistics.WinningTrades.ToString("N0", culture)),
                new ServerTradeStatisticItemViewModel(MobileStrings.LosingTrades, statistics.LosingTrades.ToString("N0", culture)),
                new ServerTradeStatisticItemViewModel(MobileStrings.BacktestingView_NetProfit, statistics.NetProfit.ToString("N2", culture) + " USD"),
                new ServerTradeStatisticItemViewModel(MobileStrings.BacktestingView_AverageTrade,
                    statistics.AverageTrade == null ? "-" : statistics.AverageTrade.Value.ToString("N2", culture) + " USD"),
                new ServerTradeStatisticItemViewModel(MobileStrings.TradeStatistic_AverageTradeDuration,
                    statistics.AverageDuration?.ToString(@"d\d\ hh\h\ mm\m", CultureInfo.InvariantCulture) ?? "-"),
                new ServerTradeStatisticItemViewModel(MobileStrings.Volume, statistics.Volume.ToString("N0", culture))
            };
        }
    }
}

/*
 * Contract a view binds to for trade statistics. Each money figure comes both as a nullable value
 * and as a formatted string with the currency. Two visibility flags let the view hide the drawdown
 * value and its label when there is no drawdown.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    /// <summary>
    /// Trade statistics of an account over the chosen period.
    /// </summary>
    public interface ICopyTradeStatisticViewModel : INotifyPropertyChanged
    {
        string StatisticPeriodLabel { get; }

        string DepositCurrency { get; }

        decimal? NetProfit { get; }

        string NetProfitFormatted { get; }

        decimal? LargestWinningTrade { get; }

        string LargestWinningTradeFormatted { get; }

        decimal? LargestLosingTrade { get; }

        string LargestLosingTradeFormatted { get; }

        decimal? AverageTrade { get; }

        string AverageTradeFormatted { get; }

        decimal? MaxBalanceDrawdown { get; }

        bool IsMaxBalanceDrawdownValueVisible { get; }

        bool IsMaxBalanceDrawdownLabelVisible { get; }

        string ProfitFactorFormatted { get; }

        string CommissionFormatted { get; }

        long TotalTrades { get; }

        long WinningTrades { get; }

        long LosingTrades { get; }

        decimal SharpeRatio { get; }

        decimal SortinoRatio { get; }

        decimal TotalPipsWon { get; }

        decimal AveragePipsWonPerTrade { get; }

        string AverageTradeDuration { get; }

        string UsdVolumeTraded { get; }
    }
}

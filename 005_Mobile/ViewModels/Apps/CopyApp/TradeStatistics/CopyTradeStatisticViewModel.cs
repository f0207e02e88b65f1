/*
 * Computes trade statistics once, in the constructor, from a list of closed deals: counts, net and
 * extreme results, drawdown along a rebuilt balance path, Sharpe and Sortino ratios, profit
 * factor, average duration, USD volume and commissions. With no deals, the nullable figures stay
 * null and format as "-", while the Sharpe and Sortino ratios stay zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.Copy.StrategyProviders.Trading;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    /// <summary>
    /// Trade statistics worked out from closed deals. Pips are not in the deals, so those figures stay zero.
    /// </summary>
    public sealed class CopyTradeStatisticViewModel : ViewModelBase, ICopyTradeStatisticViewModel
    {
        private readonly decimal[] _results;

        /// <param name="balance">The balance after the deals, from which the balance before each deal is told.</param>
        public CopyTradeStatisticViewModel(IReadOnlyList<StrategyProviderDeal> deals, decimal balance, string depositCurrency, string periodLabel)
        {
            // Oldest first, as the balance moved.
            _results = deals.OrderBy(d => d.ClosingTime).Select(d => d.NetPL).ToArray();
            DepositCurrency = depositCurrency;
            StatisticPeriodLabel = periodLabel;
            TotalTrades = _results.Length;
            WinningTrades = _results.Count(r => r > 0);
            LosingTrades = _results.Count(r => r < 0);
            // Without deals, Average and Max would throw on the empty array, so these figures are
            // skipped and stay null or zero.
            if (_results.Length > 0)
            {
                NetProfit = _results.Sum();
                LargestWinningTrade = WinningTrades > 0 ? _results.Max() : (decimal?)null;
                LargestLosingTrade = LosingTrades > 0 ? _results.Min() : (decimal?)null;
                // Math.Round on a decimal rounds half to even, so an average of 2.345 gives 2.34.
                AverageTrade = Math.Round(_results.Average(), 2);
                MaxBalanceDrawdown = Drawdown(_results, balance);
                SharpeRatio = Sharpe(_results);
                SortinoRatio = Sortino(_results);
            }

            decimal grossLoss = -_results.Where(r => r < 0).Sum();
            // Gross wins over gross losses: wins of 35 and losses of 5 give "7.00". With no losing
            // trade it shows "-" instead of dividing by zero.
            ProfitFactorFormatted = grossLoss == 0 ? "-" : (_results.Where(r => r > 0).Sum() / grossLoss).ToString("0.00", CultureInfo.CurrentCulture);
            TimeSpan[] durations = deals.Where(d => d.OpeningTime != null && d.ClosingTime != null).Select(d => d.ClosingTime.Value - d.OpeningTime.Value).ToArray();
            // Averages the ticks of deals that have both times, then formats days, hours and
            // minutes, so 1 day and 2.5 hours gives "1d 02h 30m".
            AverageTradeDuration = durations.Length == 0 ? "-" : TimeSpan.FromTicks((long)durations.Average(t => t.Ticks)).ToString(@"d\d\ hh\h\ mm\m", CultureInfo.InvariantCulture);
            // Each deal's size times its rate to USD, summed and shown without decimals.
            UsdVolumeTraded = deals.Sum(d => d.Size * d.BaseToUsdConversionRate).ToString("N0", CultureInfo.CurrentCulture);
            CommissionFormatted = Format(deals.Sum(d => d.Commission));
        }

        public string StatisticPeriodLabel { get; }

        public string DepositCurrency { get; }

        public decimal? NetProfit { get; }

        public string NetProfitFormatted => Format(NetProfit);

        public decimal? LargestWinningTrade { get; }

        public string LargestWinningTradeFormatted => Format(LargestWinningTrade);

        public decimal? LargestLosingTrade { get; }

        public string LargestLosingTradeFormatted => Format(LargestLosingTrade);

        public decimal? AverageTrade { get; }

        public string AverageTradeFormatted => Format(AverageTrade);

        public decimal? MaxBalanceDrawdown { get; }

        public bool IsMaxBalanceDrawdownValueVisible => MaxBalanceDrawdown != null;

        public bool IsMaxBalanceDrawdownLabelVisible => MaxBalanceDrawdown != null;

        public string ProfitFactorFormatted { get; }

        /// <summary>The commissions the deals were charged (a copying's volume fees), negative.</summary>
        public string CommissionFormatted { get; }

        public long TotalTrades { get; }

        public long WinningTrades { get; }

        public long LosingTrades { get; }

        public decimal SharpeRatio { get; }

        public decimal SortinoRatio { get; }

        public decimal TotalPipsWon => 0;

        public decimal AveragePipsWonPerTrade => 0;

        public string AverageTradeDuration { get; }

        public string UsdVolumeTraded { get; }

        private string Format(decimal? value)
        {
            // Null shows as "-". Other values show two decimals and the currency, such as
            // "1,234.50 EUR" in en-US.
            return value == null ? "-" : value.Value.ToString("N2", CultureInfo.CurrentCulture) + " " + DepositCurrency;
        }

        /// <summary>The largest fall of the balance from its peak, in percent of the peak.</summary>
        private static decimal Drawdown(decimal[] results, decimal finalBalance)
        {
            // Starts from the balance before the first deal, which is the final balance minus all
            // results. With a final balance of 1100 and results 200, -300, 200, the path is 1000,
            // 1200, 900, 1100. The fall from 1200 to 900 gives 25, and the later 8.33 does not
            // replace it.
            decimal balance = finalBalance - results.Sum(), peak = balance, drawdown = 0;
            foreach (decimal result in results)
            {
                balance += result;
                peak = Math.Max(peak, balance);
                // A peak of zero or below is skipped, since the percentage divides by the peak.
                drawdown = peak > 0 ? Math.Max(drawdown, (peak - balance) / peak * 100) : drawdown;
            }

            return Math.Round(drawdown, 2);
        }

        /// <summary>The mean result over its standard deviation.</summary>
        private static decimal Sharpe(decimal[] results)
        {
            double mean = (double)results.Average();
            // Uses the sample deviation over n − 1. With one deal the deviation is zero and the
            // ratio reports 0. For 10, -5, 25 the mean is 10, the deviation 15 and the ratio 0.67.
            double deviation = results.Length < 2 ? 0 : Math.Sqrt(results.Sum(r => Math.Pow((double)r - mean, 2)) / (results.Length - 1));
            return deviation == 0 ? 0 : Math.Round((decimal)(mean / deviation), 2);
        }

        /// <summary>The mean result over the deviation of the losses alone.</summary>
        private static decimal Sortino(decimal[] results)
        {
            // Squares only the losses but divides by the count of all deals. For 10, -5, 25 that
            // is sqrt(25 / 3) ≈ 2.89, and 10 / 2.89 gives 3.46. With no loss the ratio reports 0.
            double downside = Math.Sqrt(results.Sum(r => r < 0 ? Math.Pow((double)r, 2) : 0) / results.Length);
            return downside == 0 ? 0 : Math.Round((decimal)((double)results.Average() / downside), 2);
        }
    }
}

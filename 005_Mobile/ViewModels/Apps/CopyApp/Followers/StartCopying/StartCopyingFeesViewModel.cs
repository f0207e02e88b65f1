/*
 * Holds four fee texts for a strategy, each replaced by a dash when it is null. For derives them
 * through the strategy's main details view model: the minimum investment with its currency, the
 * performance and management fees as percentages, and the commission in USD.
 */
using System.Globalization;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The fees of a strategy as texts; a dash where the strategy does not tell a fee.
    /// </summary>
    public sealed class StartCopyingFeesViewModel : ViewModelBase, IStartCopyingFeesViewModel
    {
        private const string Unknown = "-";

        public StartCopyingFeesViewModel(string minInvestment = null, string performanceFee = null, string managementFee = null, string commissionRate = null)
        {
            MinInvestmentString = minInvestment ?? Unknown;
            PerformanceFeeString = performanceFee ?? Unknown;
            ManagementFeeString = managementFee ?? Unknown;
            CommissionRateString = commissionRate ?? Unknown;
        }

        /// <summary>The fees of a strategy and its minimum investment, as its details card shows them.</summary>
        public static StartCopyingFeesViewModel For(IStrategyProvider strategyProvider)
        {
            var details = new StrategyProviderMainDetailsViewModel(strategyProvider);
            // Percentages use the current culture, so 0.2 becomes "20.00%" and 0.015 becomes
            // "1.50%", with that culture's decimal separator. When the details give no minimum
            // investment or commission, that text stays a dash; a minimum of 100 with currency USD
            // reads "100 USD".
            return new StartCopyingFeesViewModel(
                minInvestment: details.MinInvestment == null ? null : details.MinInvestment + " " + details.MinInvestmentCurrency,
                performanceFee: strategyProvider.PerformanceFee.ToString("0.00%", CultureInfo.CurrentCulture),
                managementFee: strategyProvider.ManagementFee.ToString("0.00%", CultureInfo.CurrentCulture),
                commissionRate: details.CommissionRateInUsdFormatted == null ? null : details.CommissionRateInUsdFormatted + " USD");
        }

        public string MinInvestmentString { get; }

        public string PerformanceFeeString { get; }

        public string ManagementFeeString { get; }

        public string CommissionRateString { get; }
    }
}

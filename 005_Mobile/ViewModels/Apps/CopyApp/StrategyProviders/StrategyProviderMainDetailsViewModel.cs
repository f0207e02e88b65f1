/*
 * Exposes a strategy's figures for display, reading each one from the strategy on every access.
 * Refresh tells the view to re-read them all.
 */
using System.Globalization;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The main figures of a strategy as the domain tells them; a minimum investment or volume fee the strategy does not tell stays empty.
    /// </summary>
    public sealed class StrategyProviderMainDetailsViewModel : ViewModelBase, IStrategyProviderMainDetailsViewModel
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderMainDetailsViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
        }

        public string StrategyProviderName => _strategyProvider.Name;

        public string UserNickname => _strategyProvider.BrokerName;

        public bool IsLive => _strategyProvider.IsLive;

        public bool IsFree => _strategyProvider.IsFree;

        /// <summary>
        /// Shown as deleted whenever the strategy is not started.
        /// </summary>
        public bool IsDeleted => !_strategyProvider.IsStarted;

        /// <summary>
        /// Null when the strategy has no details.
        /// </summary>
        public string DepositCurrency => _strategyProvider.Details?.DepositCurrency;

        public int Leverage => _strategyProvider.Leverage;

        /// <summary>
        /// A null value stays null, so the view shows nothing. A value of 1500 becomes "1,500.00"
        /// in an en-US culture.
        /// </summary>
        public string MinInvestment => _strategyProvider.MinInvestment?.ToString("N2", CultureInfo.CurrentCulture);

        public string MinInvestmentCurrency => DepositCurrency;

        public decimal PerformanceFeeInPercent => _strategyProvider.PerformanceFee;

        public decimal ManagementFeeInPercent => _strategyProvider.ManagementFee;

        public string CommissionRateInUsdFormatted => _strategyProvider.VolumeFee?.ToString("N2", CultureInfo.CurrentCulture);

        /// <summary>
        /// Divides by 100, so an ROI of 25 becomes 0.25.
        /// </summary>
        public decimal? ProviderAllTimeTwroi => _strategyProvider.AllTimeRoi / 100m;

        public void Refresh()
        {
            // An empty property name means every property changed, so one call refreshes all the
            // figures.
            RaisePropertyChanged(string.Empty);
        }
    }
}

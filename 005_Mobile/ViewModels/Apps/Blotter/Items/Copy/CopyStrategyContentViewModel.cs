/*
 * Shapes the strategy card for a copy-trading event from one of two kinds of info. Both public
 * constructors chain to a private one that sets the shared fields: environment, account, provider
 * name, all-time rate and ROI list. The strategy-info constructor then fills the fee and
 * minimum-investment fields. The investment-info constructor fills the copying account and the
 * current investment. Fields the chosen constructor does not set stay null or zero.
 */
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// The strategy an event of copy trading is about: the user's own strategy, or one the user copies.
    /// </summary>
    public sealed class CopyStrategyContentViewModel : ViewModelBase, ICopyStrategyContentViewModel
    {
        public CopyStrategyContentViewModel(ICopyStrategyEventInfo info)
            : this(info.CIdTraderAccount, info.StrategyProviderName, info.AllTimeTwroiRate, info.Rois)
        {
            // A missing minimum shows as a dash. Otherwise 1000 in USD becomes "1,000.00 USD"
            // under an en-US culture.
            MinInvestment = info.MinInvestment.HasValue ? $"{Format(info.MinInvestment.Value)} {info.DepositCurrency}" : "-";
            // Missing fee percentages become 0, so the view shows an absent fee the same as a zero
            // fee.
            PerformanceFeeInPercent = info.PerformanceFeeInPercent ?? 0;
            ManagementFeeInPercent = info.ManagementFeeInPercent ?? 0;
            // A missing volume fee shows as a dash; a present one has no currency suffix.
            VolumeFee = info.VolumeFee.HasValue ? Format(info.VolumeFee.Value) : "-";
        }

        public CopyStrategyContentViewModel(ICopyInvestmentEventInfo info)
            : this(info.SubTraderAccount, info.StrategyProviderName, info.AllTimeTwroiRate, info.Rois)
        {
            // Null when the info has no sub-trader account. The same login also fills Account
            // through the private constructor.
            CopyTradingAccount = info.SubTraderAccount?.TraderLogin.ToString();
            CurrentInvestment = $"{Format(info.Amount)} {info.DepositCurrency}";
        }

        private CopyStrategyContentViewModel(ICIdTraderAccount account, string strategyProviderName, decimal allTimeTwroiRate, IReadOnlyList<Roi> rois)
        {
            // A null account counts as Demo, and in that case Account is null.
            EnvironmentType = account?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
            Account = account?.TraderLogin.ToString();
            StrategyProviderName = strategyProviderName;
            AllTimeTwroiRate = allTimeTwroiRate;
            Rois = rois;
        }

        public EnvironmentType EnvironmentType { get; }

        public string StrategyProviderName { get; }

        public string Account { get; }

        public string MinInvestment { get; }

        public decimal? AllTimeTwroiRate { get; }

        public decimal PerformanceFeeInPercent { get; }

        public decimal ManagementFeeInPercent { get; }

        public string VolumeFee { get; }

        public string CopyTradingAccount { get; }

        public string CurrentInvestment { get; }

        public IReadOnlyList<Roi> Rois { get; }

        private static string Format(decimal value)
        {
            // N2 always gives two decimals with the current culture's separators, so 1234.5
            // becomes "1,234.50" in en-US.
            return value.ToString("N2", CultureInfo.CurrentCulture);
        }
    }
}

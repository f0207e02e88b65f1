/*
 * Blotter row for a follower who withdraws funds from a copying. The shared follower fields go to
 * the base class, and only the withdrawn amount is handled here.
 */
using Common.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public sealed class CopyFollowerWithdrewFundsItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerWithdrewFundsItemViewModel
    {
        public CopyFollowerWithdrewFundsItemViewModel(ICopyFollowerWithdrewFundsBlotterItem item)
            : base(item, item.TraderAccount, item.StrategyProviderName, item.Rois, item.FollowerNickname, item.TotalLiveInvestedFunds, item.AllTimeTwroiRate, item.FollowerEnvironmentType)
        {
            // Turned into text once, from the withdrawn amount, the deposit currency digits and
            // the investment currency.
            WithdrawalAmount = FormatAmount(item.WithdrawnAmount, item.DepositCurrencyDigits, item.InvestmentCurrency);
        }

        public string WithdrawalAmount { get; }
    }
}

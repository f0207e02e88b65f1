/*
 * Blotter row for a follower who adds funds to a copying. The shared follower fields go to
 * CopyFollowerItemViewModelBase, and only the added amount is handled here.
 */
using Common.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public sealed class CopyFollowerAddedFundsItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerAddedFundsItemViewModel
    {
        public CopyFollowerAddedFundsItemViewModel(ICopyFollowerAddedFundsBlotterItem item)
            : base(item, item.TraderAccount, item.StrategyProviderName, item.Rois, item.FollowerNickname, item.TotalLiveInvestedFunds, item.AllTimeTwroiRate, item.FollowerEnvironmentType)
        {
            // Turned into text once, from the added amount, the deposit currency digits and the
            // investment currency.
            AdditionalInvestment = FormatAmount(item.AdditionalInvestedAmount, item.DepositCurrencyDigits, item.InvestmentCurrency);
        }

        public string AdditionalInvestment { get; }
    }
}

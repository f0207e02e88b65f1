/*
 * Blotter row for fees the user paid on a copying. The item is kept, and every display property
 * reads it again on each get, so nothing is cached. Money values are the base Format of the number
 * followed by the item's currency. Navigation uses the investment command the caller passes in.
 */
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public sealed class CopyPaidCommissionsItemViewModel : BlotterItemViewModelBase, ICopyPaidCommissionsBlotterItemViewModel
    {
        private readonly ICopyPaidCommissionsBlotterItem _item;

        public CopyPaidCommissionsItemViewModel(ICopyPaidCommissionsBlotterItem item, IMobileCommand showInvestmentCommand)
            : base(item, item.StrategyProviderName)
        {
            _item = item;
            NavigateToInvestmentCommand = showInvestmentCommand;
        }

        /// <summary>
        /// A missing sub-trader account counts as Demo, just like a non-live one.
        /// </summary>
        public EnvironmentType EnvironmentType => _item.SubTraderAccount?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;

        /// <summary>
        /// Null when the item has no sub-trader account.
        /// </summary>
        public string Account => _item.SubTraderAccount?.TraderLogin.ToString();

        public string Description => _item.StrategyProviderName;

        public string CurrentBalance => Amount(_item.CurrentBalance);

        public string ManagementFee => Amount(_item.ManagementFee);

        public string PerformanceFee => Amount(_item.PerformanceFee);

        public string PaidAmount => Amount(_item.PaidAmount);

        public string TransactionIds => _item.TransactionIds;

        public string ShowDetailsText => MobileStrings.GoToInvestmentWithRightArrow;

        public IMobileCommand NavigateToInvestmentCommand { get; }

        /// <summary>
        /// Number, one space, then currency: for a currency of USD the text ends in " USD".
        /// </summary>
        private string Amount(decimal value) => $"{Format(value)} {_item.Currency}";
    }
}

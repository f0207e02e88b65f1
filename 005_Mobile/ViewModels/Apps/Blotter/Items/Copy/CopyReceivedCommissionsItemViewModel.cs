/*
 * Blotter row for fees the user's strategy received. It mirrors the paid-commissions row: the item
 * is kept and every display string is derived from it on each read. It adds a volume fee and has a
 * single transaction id in place of a list.
 */
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public sealed class CopyReceivedCommissionsItemViewModel : BlotterItemViewModelBase, ICopyReceivedCommissionsBlotterItemViewModel
    {
        private readonly ICopyReceivedCommissionsBlotterItem _item;

        public CopyReceivedCommissionsItemViewModel(ICopyReceivedCommissionsBlotterItem item)
            : base(item, item.StrategyProviderName)
        {
            _item = item;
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

        public string VolumeFee => Amount(_item.VolumeFee);

        public string ReceivedAmount => Amount(_item.ReceivedAmount);

        public string TransactionId => _item.TransactionId;

        /// <summary>Opening the strategy needs a way to find it by its id, which the domain has not yet.</summary>
        public IMobileCommand NavigateToStrategyCommand { get; } = new MobileCommand(null);

        /// <summary>
        /// The base Format of the value, one space, then the item's currency; used for the balance
        /// and all fee and received amounts.
        /// </summary>
        private string Amount(decimal value) => $"{Format(value)} {_item.Currency}";
    }
}

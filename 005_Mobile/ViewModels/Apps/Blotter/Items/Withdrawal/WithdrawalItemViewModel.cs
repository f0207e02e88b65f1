/*
 * Turns a withdrawal item into a blotter row under the localized withdrawal title. Every text is
 * computed on each read from the item's trader account, with the amount and balance formatted
 * using the deposit currency's digits and followed by the currency.
 */
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Blotter.Items.Withdrawal
{
    public sealed class WithdrawalItemViewModel : BlotterItemViewModelBase, IWithdrawalItemViewModel
    {
        private readonly IWithdrawalBlotterItem _item;

        public WithdrawalItemViewModel(IWithdrawalBlotterItem item)
            : base(item, MobileStrings.WithdrawalAsNoun)
        {
            _item = item;
        }

        /// <summary>
        /// Any account that is not live reads as Demo.
        /// </summary>
        public EnvironmentType EnvironmentType => _item.TraderAccount.IsLive ? EnvironmentType.Live : EnvironmentType.Demo;

        public string Account => _item.TraderAccount.TraderLogin.ToString();

        /// <summary>
        /// For example, 150 on an account with 2 deposit digits in EUR reads as Format's text for
        /// 150 at 2 digits, followed by "EUR".
        /// </summary>
        public string Description => $"{Format(_item.Amount, _item.TraderAccount.DepositCurrencyDigits)} {_item.TraderAccount.DepositCurrency}";

        /// <summary>
        /// Uses the same format as Description, applied to the item's Balance.
        /// </summary>
        public string Balance => $"{Format(_item.Balance, _item.TraderAccount.DepositCurrencyDigits)} {_item.TraderAccount.DepositCurrency}";

        public long TransactionId => _item.TransactionId;

        public string Note => _item.Note;
    }
}

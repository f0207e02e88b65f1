/*
 * Card for a newly created trading account, titled as a new live or demo account, showing its
 * deposit currency, its leverage, and its login with its account type.
 */
using Common.Domain.Blotter.Events;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Blotter.Items.AccountCreated
{
    public sealed class AccountCreatedItemViewModel : BlotterItemViewModelBase, IAccountCreatedItemViewModel
    {
        private readonly IAccountCreatedItem _item;

        public AccountCreatedItemViewModel(IAccountCreatedItem item)
            : base(item, item.Live ? MobileStrings.ManageAccountsView_NewLiveAccount : MobileStrings.ManageAccountsView_NewDemoAccount)
        {
            _item = item;
        }

        public bool IsLive => _item.Live;

        public string DepositCurrency => _item.DepositCurrency;

        /// <summary>
        /// Shows leverage as a ratio with at most two decimals: 100 gives "1:100" and 33.333 gives
        /// "1:33.33".
        /// </summary>
        public string Leverage => $"1:{_item.Leverage:0.##}";

        public string AccountTypeString => $"{_item.TraderLogin} {_item.TraderAccountType}";
    }
}

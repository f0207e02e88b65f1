/*
 * Specializes the shared account-creation form for live accounts: it reports itself as live and
 * supplies a deposit of 0, leaving creation and the completion callback to
 * CreateAccountFormViewModelBase.
 */
using System;
using Mobile.ViewModels.Accounts.Services;

namespace Mobile.ViewModels.CreateAccount.Live
{
    public class CreateLiveAccountFormViewModel : CreateAccountFormViewModelBase, ICreateLiveAccountFormViewModel
    {
        public CreateLiveAccountFormViewModel(TradingAccountsService accountsService, Action created)
            : base(accountsService, created)
        {
        }

        protected override bool IsLive => true;

        protected override decimal? Deposit => 0m;
    }
}

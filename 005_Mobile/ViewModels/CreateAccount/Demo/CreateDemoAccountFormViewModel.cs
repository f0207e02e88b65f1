/*
 * The demo form: its deposit comes from its own DepositViewModel, and every change there re-raises
 * Summary like the shared settings do.
 */
using System;
using Mobile.ViewModels.Accounts.Services;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    public class CreateDemoAccountFormViewModel : CreateAccountFormViewModelBase, ICreateDemoAccountFormViewModel
    {
        public CreateDemoAccountFormViewModel(TradingAccountsService accountsService, Action created)
            : base(accountsService, created)
        {
            // Property initializers run before the base constructor, so DepositViewModel already
            // exists here.
            DepositViewModel.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(Summary));
        }

        public DepositViewModel DepositViewModel { get; } = new DepositViewModel();

        protected override bool IsLive => false;

        protected override string DepositSummary => DepositViewModel.Value is decimal deposit ? $", deposit {deposit:N2}" : string.Empty;

        /// <summary>
        /// Only a positive amount counts; zero or none makes the create command do nothing, though
        /// DepositSummary still shows any number.
        /// </summary>
        protected override decimal? Deposit => DepositViewModel.Value is decimal deposit && deposit > 0 ? deposit : null;
    }
}

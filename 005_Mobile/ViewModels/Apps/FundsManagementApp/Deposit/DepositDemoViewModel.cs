/*
 * Deposit form for the current demo account. It sends the amount through the funds service and
 * shows the balance, which is re-raised after a deposit or an account change.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.FundsManagementApp.Demo;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// Deposits virtual money into the current demo account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(DepositDemoViewModel))]
    public sealed class DepositDemoViewModel : DemoFundsViewModelBase, IDepositDemoViewModel
    {
        public DepositDemoViewModel(ICurrentLinkedAccountProvider accountProvider, IDemoFundsService fundsService, IDialogService dialogService)
            : base(accountProvider, fundsService, dialogService)
        {
        }

        /// <summary>
        /// Formatted with the account's digits and currency, or "-" when there is no account.
        /// </summary>
        public string BalanceFormatted => Format(Balance);

        public decimal BalanceAmount => Balance;

        protected override Task<Error> SendAsync(ICIdTraderAccount account, decimal amount, string comment)
        {
            return FundsService.DepositAsync(account, amount, comment, PublicCancellationToken.None);
        }

        protected override void OnBalanceChanged()
        {
            // After a successful deposit, the service has already set the account's balance from
            // the server's answer, so both properties read the new value.
            RaisePropertyChanged(nameof(BalanceFormatted));
            RaisePropertyChanged(nameof(BalanceAmount));
        }
    }
}

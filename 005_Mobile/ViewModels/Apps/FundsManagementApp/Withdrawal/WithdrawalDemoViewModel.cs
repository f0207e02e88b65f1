using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Demo;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Withdraws virtual money from the current demo account, at most its balance.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(WithdrawalDemoViewModel))]
    public sealed class WithdrawalDemoViewModel : DemoFundsViewModelBase, IWithdrawalDemoViewModel
    {
        public WithdrawalDemoViewModel(ICurrentLinkedAccountProvider accountProvider, IDemoFundsService fundsService, IDialogService dialogService)
            : base(accountProvider, fundsService, dialogService)
        {
        }

        public string AvailableForWithdrawalFormatted => Format(AvailableForWithdrawalAmount);

        public decimal AvailableForWithdrawalAmount => Balance > 0 ? Balance : 0;

        protected override string Validate(decimal amount)
        {
            return amount > AvailableForWithdrawalAmount ? $"{MobileStrings.AvailableForWithdrawalColon} {AvailableForWithdrawalFormatted}" : null;
        }

        protected override Task<Error> SendAsync(ICIdTraderAccount account, decimal amount, string comment)
        {
            return FundsService.WithdrawAsync(account, amount, comment, PublicCancellationToken.None);
        }

        protected override void OnBalanceChanged()
        {
            RaisePropertyChanged(nameof(AvailableForWithdrawalFormatted));
            RaisePropertyChanged(nameof(AvailableForWithdrawalAmount));
        }
    }
}

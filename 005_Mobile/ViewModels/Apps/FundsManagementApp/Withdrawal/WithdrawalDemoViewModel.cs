/*
 * Fills in the demo funds base's hooks for withdrawals. The limit is the balance floored at zero,
 * and validation rejects anything above it. Sending goes through the funds service's withdraw call
 * and is tracked only on success. Balance changes re-notify the two limit properties.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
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
        private readonly IAnalyticService _analyticService;

        public WithdrawalDemoViewModel(ICurrentLinkedAccountProvider accountProvider, IDemoFundsService fundsService, IDialogService dialogService,
            IAnalyticService analyticService)
            : base(accountProvider, fundsService, dialogService)
        {
            _analyticService = analyticService;
        }

        public string AvailableForWithdrawalFormatted => Format(AvailableForWithdrawalAmount);

        /// <summary>
        /// Example: a balance of 250 gives 250; a balance of -40 gives 0, so every positive amount
        /// fails validation.
        /// </summary>
        public decimal AvailableForWithdrawalAmount => Balance > 0 ? Balance : 0;

        protected override string Validate(decimal amount)
        {
            // Returns the message for an amount above the limit, else null; an amount equal to the
            // limit passes, e.g. 100 against 100.
            return amount > AvailableForWithdrawalAmount ? $"{MobileStrings.AvailableForWithdrawalColon} {AvailableForWithdrawalFormatted}" : null;
        }

        protected override async Task<Error> SendAsync(ICIdTraderAccount account, decimal amount, string comment)
        {
            Error error = await FundsService.WithdrawAsync(account, amount, comment, PublicCancellationToken.None);
            // A null error means the withdrawal went through, so only then is the analytics event
            // sent with currency and amount.
            if (error == null)
            {
                _analyticService.Track(new WithdrawalSentAnalyticEvent(account.DepositCurrency, amount));
            }

            return error;
        }

        protected override void OnBalanceChanged()
        {
            // Both properties derive from Balance, so neither raises a change on its own.
            RaisePropertyChanged(nameof(AvailableForWithdrawalFormatted));
            RaisePropertyChanged(nameof(AvailableForWithdrawalAmount));
        }
    }
}

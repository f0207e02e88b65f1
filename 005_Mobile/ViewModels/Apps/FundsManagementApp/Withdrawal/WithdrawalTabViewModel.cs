/*
 * The withdrawal tab. The base gets a live view model that asks the URL service for the live
 * withdrawal address, and the injected demo form is exposed next to it. Otherwise it mirrors the
 * deposit tab.
 */
using Common.Domain.CId.Configurations;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [Export(InstanceKind.MultiInstance, typeof(WithdrawalTabViewModel))]
    public sealed class WithdrawalTabViewModel : FundsTabViewModelBase, IWithdrawalTabViewModel
    {
        private readonly WithdrawalDemoViewModel _demo;

        public WithdrawalTabViewModel(ICurrentLinkedAccountProvider accountProvider, ICIdUrlService urlService, WithdrawalDemoViewModel demo)
            : base(accountProvider, new FundsManagementLiveViewModel(urlService.GetLiveWithdrawalUrl), MobileStrings.WithdrawalAsNoun)
        {
            _demo = demo;
        }

        public IFundsManagementLiveViewModel WithdrawalLiveViewModel => LiveViewModel;

        public IWithdrawalDemoViewModel WithdrawalDemoViewModel => _demo;

        public override void Dispose()
        {
            // Base first, which stops account events, then the demo form this tab owns.
            base.Dispose();
            _demo.Dispose();
        }
    }
}

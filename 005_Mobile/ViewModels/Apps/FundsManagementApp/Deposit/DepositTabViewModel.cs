/*
 * Builds the deposit tab on the shared funds tab base: the base gets a live view model that asks
 * the URL service for the live deposit address. The injected demo form is kept beside it, and both
 * are exposed through the tab interface.
 */
using Common.Domain.CId.Configurations;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.MultiInstance, typeof(DepositTabViewModel))]
    public sealed class DepositTabViewModel : FundsTabViewModelBase, IDepositTabViewModel
    {
        private readonly DepositDemoViewModel _demo;

        /// <summary>
        /// The base constructor runs before _demo is set and already handles the current account,
        /// so the base must never reach the demo form.
        /// </summary>
        public DepositTabViewModel(ICurrentLinkedAccountProvider accountProvider, ICIdUrlService urlService, DepositDemoViewModel demo)
            : base(accountProvider, new FundsManagementLiveViewModel(urlService.GetLiveDepositUrl), MobileStrings.DepositAsNoun)
        {
            _demo = demo;
        }

        public IFundsManagementLiveViewModel DepositLiveViewModel => LiveViewModel;

        public IDepositDemoViewModel DepositDemoViewModel => _demo;

        public override void Dispose()
        {
            base.Dispose();
            // The tab owns the demo form, so disposing the tab disposes it too, after the base
            // stops account events.
            _demo.Dispose();
        }
    }
}

using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// The price alerts of every symbol of the account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MainPriceAlertsTabViewModel))]
    public class MainPriceAlertsTabViewModel : ViewModelBase, IPriceAlertsTabViewModel, IDisposable
    {
        private readonly PriceAlertsListViewModel _listViewModel;

        public MainPriceAlertsTabViewModel(PriceAlertsListViewModel listViewModel)
        {
            _listViewModel = listViewModel;
        }

        public string Title => "Price alerts";

        public IPriceAlertsListViewModel ListViewModel => _listViewModel;

        public string TabInfoMessage => _listViewModel.CanEdit ? null : MobileStrings.YouCantEditPriceAlertsForSharedAccount;

        public void Dispose()
        {
            _listViewModel.Dispose();
        }
    }
}

using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// The price alerts of the symbol a symbol screen shows.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SymbolPriceAlertsTabViewModel))]
    public class SymbolPriceAlertsTabViewModel : ViewModelBase, IPriceAlertsTabViewModel, IDisposable
    {
        private readonly PriceAlertsListViewModel _listViewModel;

        public SymbolPriceAlertsTabViewModel(PriceAlertsListViewModel listViewModel)
        {
            _listViewModel = listViewModel;
        }

        public string Title => "Price alerts";

        /// <summary>The symbol whose alerts are listed.</summary>
        public string SymbolName
        {
            get => _listViewModel.SymbolName;
            set => _listViewModel.SymbolName = value;
        }

        public IPriceAlertsListViewModel ListViewModel => _listViewModel;

        public string TabInfoMessage => _listViewModel.CanEdit ? null : MobileStrings.YouCantEditPriceAlertsForSharedAccount;

        public void Dispose()
        {
            _listViewModel.Dispose();
        }
    }
}

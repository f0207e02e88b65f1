/*
 * Shows one symbol's alerts in a tab. Its SymbolName filters the list, and the toolbar button
 * opens the new alert screen with that symbol chosen first. The list's CanEdit flag enables the
 * button and decides whether a shared account sees the info message. The tab owns the list and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// The price alerts of the symbol a symbol screen shows.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SymbolPriceAlertsTabViewModel))]
    public class SymbolPriceAlertsTabViewModel : ViewModelBase, IPriceAlertsTabViewModel, ITabToolbarItemsProvider, IDisposable
    {
        private readonly PriceAlertsListViewModel _listViewModel;

        public SymbolPriceAlertsTabViewModel(PriceAlertsListViewModel listViewModel, IFactory<CreateNewAlertViewModel> createNewAlertFactory, INavigationService navigationService)
        {
            _listViewModel = listViewModel;
            ToolbarItems = new IToolbarItemViewModel[]
            {
                new ToolbarItemViewModel("New alert", TabToolbarItemKind.Add, new MobileCommand(() =>
                {
                    CreateNewAlertViewModel alert = createNewAlertFactory.Create();
                    // SymbolName is read at press time, so a symbol set after construction is
                    // used. It is set before navigating so the form can apply it when its symbols
                    // load.
                    alert.InitialSymbolName = SymbolName;
                    navigationService.Navigate(alert);
                }, () => _listViewModel.CanEdit))
            };
        }

        public string Title => "Price alerts";

        /// <summary>The symbol whose alerts are listed.</summary>
        public string SymbolName
        {
            get => _listViewModel.SymbolName;
            set => _listViewModel.SymbolName = value;
        }

        public IPriceAlertsListViewModel ListViewModel => _listViewModel;

        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        /// <summary>
        /// Null hides the message; it appears only when the account can't be edited.
        /// </summary>
        public string TabInfoMessage => _listViewModel.CanEdit ? null : MobileStrings.YouCantEditPriceAlertsForSharedAccount;

        public void Dispose()
        {
            _listViewModel.Dispose();
        }
    }
}

/*
 * Shows the alerts of every symbol in one tab, with a toolbar button that opens the new alert
 * screen. The list's CanEdit flag drives both the button's enabled state and the tab's info
 * message, so a shared account sees the message and a disabled button. The tab owns the list and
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
    /// The price alerts of every symbol of the account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MainPriceAlertsTabViewModel))]
    public class MainPriceAlertsTabViewModel : ViewModelBase, IPriceAlertsTabViewModel, ITabToolbarItemsProvider, IDisposable
    {
        private readonly PriceAlertsListViewModel _listViewModel;

        public MainPriceAlertsTabViewModel(PriceAlertsListViewModel listViewModel, IFactory<CreateNewAlertViewModel> createNewAlertFactory, INavigationService navigationService)
        {
            _listViewModel = listViewModel;
            // The toolbar is built once, and each press creates a fresh new alert screen. No
            // initial symbol is set, so the form starts on the first symbol once the symbols load.
            ToolbarItems = new IToolbarItemViewModel[]
            {
                new ToolbarItemViewModel("New alert", TabToolbarItemKind.Add, new MobileCommand(() =>
                {
                    CreateNewAlertViewModel alert = createNewAlertFactory.Create();
                    navigationService.Navigate(alert);
                }, () => _listViewModel.CanEdit))
            };
        }

        public string Title => "Price alerts";

        public IPriceAlertsListViewModel ListViewModel => _listViewModel;

        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        public string TabInfoMessage => _listViewModel.CanEdit ? null : MobileStrings.YouCantEditPriceAlertsForSharedAccount;

        public void Dispose()
        {
            _listViewModel.Dispose();
        }
    }
}

/*
 * Holds the trade app's seven tabs in a fixed order, in a collection built once in the
 * constructor, with the watchlist selected first. The tabs arrive from the caller, yet Dispose
 * releases every one that implements IDisposable, plus FluidOnBoardingRibbonViewModel when it is
 * disposable. So this view model ends their lifetime.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Transactions;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The trade app: its tabs (watchlist first, where the app opens), positions, pending orders, history, transactions, price alerts and bonuses.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(TradeAppViewModel))]
    public class TradeAppViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        private readonly UIThreadCollection<ITabViewModel> _tabs;
        private ITabViewModel _selectedTabViewModel;

        public TradeAppViewModel(
            WatchlistTabViewModel watchlistTabViewModel,
            MainPositionsTabViewModel positionsTabViewModel,
            MainOrdersTabViewModel ordersTabViewModel,
            MainHistoryTabViewModel historyTabViewModel,
            TransactionsTabViewModel transactionsTabViewModel,
            MainPriceAlertsTabViewModel priceAlertsTabViewModel,
            BonusesTabViewModel bonusesTabViewModel,
            IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            // The array order is the order in which the tabs appear, and the initial selection
            // below is the first of them.
            _tabs = new UIThreadCollection<ITabViewModel>(new ITabViewModel[]
            {
                watchlistTabViewModel, positionsTabViewModel, ordersTabViewModel, historyTabViewModel, transactionsTabViewModel, priceAlertsTabViewModel,
                bonusesTabViewModel
            });
            _selectedTabViewModel = watchlistTabViewModel;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "TradeApp";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection => _tabs;

        /// <summary>
        /// The setter accepts any tab, including one outside the collection.
        /// </summary>
        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        /// <summary>
        /// Swiping between tabs is never locked, and the page reports itself as initialized from
        /// construction on.
        /// </summary>
        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            foreach (IDisposable tab in _tabs.OfType<IDisposable>())
            {
                tab.Dispose();
            }

            (FluidOnBoardingRibbonViewModel as IDisposable)?.Dispose();
        }
    }
}

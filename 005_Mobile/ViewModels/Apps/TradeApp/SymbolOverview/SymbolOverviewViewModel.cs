/*
 * Assembles one symbol's overview page around a single trading availability object, shared by the
 * closed market notice and the main tab. Whether the main tab uses quick or regular trade is read
 * once from the settings at construction, so a change to that setting only affects overviews
 * opened afterwards. The page opens on the main tab. Dispose releases every disposable tab and
 * then the notice.
 */
using System;
using System.Linq;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// One symbol's overview: its main tab of cards (with quick trade buttons while quick trade is on), its
    /// positions, pending orders, history and price alerts, with a notice over it while the market is closed.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SymbolOverviewViewModel))]
    public sealed class SymbolOverviewViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        private readonly SymbolOverviewMainTabViewModelBase _mainTab;
        private readonly SymbolStatusMessageViewModel _statusMessage;
        private ITabViewModel _selectedTabViewModel;

        public SymbolOverviewViewModel(ISymbol symbol, SymbolOverviewServices services, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            Symbol = symbol;
            // One availability instance feeds both the status message and the main tab's depth
            // card, so they agree on whether trading is active.
            var availability = new MarketDepthTradingAvailabilityViewModel(symbol, services.TradingSessionsService, services.UserTimeService);
            _statusMessage = new SymbolStatusMessageViewModel(availability);
            // The cast gives both branches of the conditional expression the base type.
            _mainTab = services.QuickTradeSettings.IsEnabled
                ? new SymbolOverviewQuickTradeMainTabViewModel(symbol, services, availability)
                : (SymbolOverviewMainTabViewModelBase)new SymbolOverviewRegularTradeMainTabViewModel(symbol, services, availability);
            _selectedTabViewModel = _mainTab;
            // The alerts tab comes from a factory and is pointed at this symbol before it joins
            // the tabs.
            SymbolPriceAlertsTabViewModel priceAlerts = services.PriceAlertsTabFactory.Create();
            priceAlerts.SymbolName = symbol.Name;
            // The tab order is fixed: main, positions, orders, history, then price alerts.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[]
            {
                _mainTab,
                new SymbolPositionsTabViewModel(symbol.Name, services.TradeServices),
                new SymbolOrdersTabViewModel(symbol.Name, services.TradeServices),
                new SymbolHistoryTabViewModel(symbol.Name, services.TradeServices),
                priceAlerts
            });
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "SymbolOverview";

        public ISymbol Symbol { get; }

        public ISymbolStatusMessageViewModel SymbolStatusMessageViewModel => _statusMessage;

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            // Only tabs that implement IDisposable are disposed. The main tab is one of them and
            // releases its cards.
            foreach (IDisposable tab in TabViewModelCollection.OfType<IDisposable>())
            {
                tab.Dispose();
            }

            _statusMessage.Dispose();
        }
    }
}

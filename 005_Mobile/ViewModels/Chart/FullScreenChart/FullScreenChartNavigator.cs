/*
 * Opens the phone full-screen chart for a chart view model. The navigator is registered as
 * IFullScreenChartNavigator and receives every service the full-screen screen needs through its
 * constructor. It holds those services only to pass them unchanged to
 * PhoneFullScreenChartViewModel.Create when Show is called, and it keeps no other state.
 */
using Common.Domain.Chart;
using Common.Domain.CId.Authentication;
using Common.Domain.Drawings;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Registered in the container under its interface, so callers resolve the navigator as
    /// IFullScreenChartNavigator rather than as this class.
    /// </summary>
    [Export(typeof(IFullScreenChartNavigator))]
    public sealed class FullScreenChartNavigator : IFullScreenChartNavigator
    {
        private readonly IChartFramePeriodSelectionService _periodSelection;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoritePeriods;
        private readonly ChartOptionsService _chartOptions;
        private readonly IChartSettingsPersistenceService _chartSettings;
        private readonly IChartIndicatorsService _indicators;
        private readonly IMainThreadDrawingRepository _drawings;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IFactory<ChartPriceAlertsViewModel> _priceAlertsFactory;
        private readonly ICIdMainConnectionManager _session;
        private readonly INavigationService _navigationService;
        private readonly ChartToolsServices _tools;
        private readonly IPlatformSpecificSettingsStorage _storage;

        /// <summary>
        /// None of the arguments is checked here. A null ChartToolsServices is accepted by Create,
        /// which then builds the screen without the trade, alert, crosshair and drawing-detail
        /// tools.
        /// </summary>
        public FullScreenChartNavigator(IChartFramePeriodSelectionService periodSelection, IFavoriteChartFramePeriodPersistenceService favoritePeriods,
                                        ChartOptionsService chartOptions, IChartSettingsPersistenceService chartSettings,
                                        IChartIndicatorsService indicators, IMainThreadDrawingRepository drawings, IMainThreadDispatcher mainThreadDispatcher,
                                        IUIThreadDispatcher uiThreadDispatcher, IFactory<ChartPriceAlertsViewModel> priceAlertsFactory,
                                        ICIdMainConnectionManager session, INavigationService navigationService, ChartToolsServices tools,
                                        IPlatformSpecificSettingsStorage storage)
        {
            _periodSelection = periodSelection;
            _favoritePeriods = favoritePeriods;
            _chartOptions = chartOptions;
            _chartSettings = chartSettings;
            _indicators = indicators;
            _drawings = drawings;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _priceAlertsFactory = priceAlertsFactory;
            _session = session;
            _navigationService = navigationService;
            _tools = tools;
            _storage = storage;
        }

        public void Show(IChartViewModel chartViewModel, string symbolName)
        {
            // A null chart leaves the current screen as it is, and nothing is navigated to.
            if (chartViewModel == null)
            {
                return;
            }

            // Navigate receives a factory rather than a built view model, so the screen and its
            // connection status view model are created when the navigation service invokes it. The
            // status panel's visibility is read from the settings storage at that moment, so each
            // opening reflects the current setting.
            _navigationService.Navigate(() => PhoneFullScreenChartViewModel.Create(chartViewModel, symbolName, _periodSelection, _favoritePeriods, _chartOptions,
                _chartSettings, _indicators, _drawings, _mainThreadDispatcher, _uiThreadDispatcher, new ChartConnectionStatusViewModel(_session, GeneralSettingsTabViewModel.IsStatusPanelShown(_storage)),
                _priceAlertsFactory, _navigationService, _tools));
        }
    }
}

using Common.Domain.Chart;
using Common.Domain.CId.Authentication;
using Common.Domain.Drawings;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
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
        private readonly ICIdMainConnectionManager _session;
        private readonly INavigationService _navigationService;

        public FullScreenChartNavigator(IChartFramePeriodSelectionService periodSelection, IFavoriteChartFramePeriodPersistenceService favoritePeriods,
                                        ChartOptionsService chartOptions, IChartSettingsPersistenceService chartSettings,
                                        IChartIndicatorsService indicators, IMainThreadDrawingRepository drawings, IMainThreadDispatcher mainThreadDispatcher,
                                        ICIdMainConnectionManager session, INavigationService navigationService)
        {
            _periodSelection = periodSelection;
            _favoritePeriods = favoritePeriods;
            _chartOptions = chartOptions;
            _chartSettings = chartSettings;
            _indicators = indicators;
            _drawings = drawings;
            _mainThreadDispatcher = mainThreadDispatcher;
            _session = session;
            _navigationService = navigationService;
        }

        public void Show(IChartViewModel chartViewModel, string symbolName)
        {
            if (chartViewModel == null)
            {
                return;
            }

            _navigationService.Navigate(() => PhoneFullScreenChartViewModel.Create(chartViewModel, symbolName, _periodSelection, _favoritePeriods, _chartOptions,
                _chartSettings, _indicators, _drawings, _mainThreadDispatcher, new ChartConnectionStatusViewModel(_session), _navigationService));
        }
    }
}

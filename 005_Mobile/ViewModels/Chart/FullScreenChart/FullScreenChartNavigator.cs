using Common.Domain.Chart;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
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
        private readonly ICIdMainConnectionManager _session;
        private readonly INavigationService _navigationService;

        public FullScreenChartNavigator(IChartFramePeriodSelectionService periodSelection, IFavoriteChartFramePeriodPersistenceService favoritePeriods,
                                        ChartOptionsService chartOptions, IChartSettingsPersistenceService chartSettings,
                                        IChartIndicatorsService indicators, ICIdMainConnectionManager session, INavigationService navigationService)
        {
            _periodSelection = periodSelection;
            _favoritePeriods = favoritePeriods;
            _chartOptions = chartOptions;
            _chartSettings = chartSettings;
            _indicators = indicators;
            _session = session;
            _navigationService = navigationService;
        }

        public void Show(IChartViewModel chartViewModel)
        {
            if (chartViewModel == null)
            {
                return;
            }

            _navigationService.Navigate(PhoneFullScreenChartViewModel.Create(chartViewModel, _periodSelection, _favoritePeriods, _chartOptions,
                _chartSettings, _indicators, new ChartConnectionStatusViewModel(_session), _navigationService));
        }
    }
}

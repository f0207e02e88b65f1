using System;
using System.Linq;
using Common.Domain.Drawings;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A chart: its context (zoom, position, bars, drawings, crosshair), colours for the app's theme, and its main
    /// panel. It is drawn in the period picked for charts.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IChartViewModel))]
    public sealed class ChartViewModel : ViewModelBase, IChartViewModel, IDisposable
    {
        private const int MainPanelId = 0;

        private readonly ChartContextViewModel _chartContextViewModel;
        private readonly MainPanelViewModel _mainPanelViewModel;

        public ChartViewModel(IChartFramePeriodSelectionService periodSelection, IChartOptionsViewModel chartOptionsViewModel,
                              IColorConfigurationProvider colorConfigurationProvider, IApplicationThemeForUIThreadProvider themeProvider,
                              IMainThreadDrawingRepository drawingRepository)
        {
            var dataManager = new UIThreadDataManager();
            var calculator = new DateTimeTransformationCalculator(() => dataManager.OpenTime.Select(time => time.UtcDateTime).ToArray(), () => TimeSpan.Zero);
            var chartContext = new ChartContext(new ZoomParameters(10, 7, 1), dataManager, calculator)
            {
                UIThreadDrawingRepository = drawingRepository
            };
            ColorsViewModel = new ChartColorsViewModel(colorConfigurationProvider, themeProvider.Theme);
            _chartContextViewModel = new ChartContextViewModel(chartContext, periodSelection);
            _mainPanelViewModel = new MainPanelViewModel(chartContext, new PanelContext(MainPanelId, chartContext, null), _chartContextViewModel,
                                                         chartOptionsViewModel, ColorsViewModel);
            PanelsCollectionViewModel = new ChartPanelsCollectionViewModel(_mainPanelViewModel);
        }

        public bool Initialized => true;

        public bool HasInvalidDataError => false;

        public IChartColorsViewModel ColorsViewModel { get; }

        public IChartPanelsCollectionViewModel PanelsCollectionViewModel { get; }

        public ISizeProvider SizeProvider => _mainPanelViewModel.SizeProvider;

        public void Dispose()
        {
            _mainPanelViewModel.Dispose();
            _chartContextViewModel.Dispose();
        }
    }
}

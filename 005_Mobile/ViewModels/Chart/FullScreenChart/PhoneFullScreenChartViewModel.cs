using Common.Domain.Chart;
using System;
using Common.Domain.Drawings;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart on a phone: the chart, its tools panel and sheets, the connection banner; back closes it.
    /// </summary>
    public sealed class PhoneFullScreenChartViewModel : ViewModelBase, IPhoneFullScreenChartViewModel, IDisposable
    {
        private Action _dispose;

        public PhoneFullScreenChartViewModel(
            IChartViewModel chartViewModel,
            IChartToolsPanelViewModel chartToolsPanelViewModel,
            IChartSheetViewModel chartSheetViewModel,
            IValueViewModel<ConnectionStatusType> connectionStatusViewModel,
            INavigationService navigationService)
        {
            ChartViewModel = chartViewModel;
            ChartToolsPanelViewModel = chartToolsPanelViewModel;
            ChartSheetViewModel = chartSheetViewModel;
            ConnectionStatusViewModel = connectionStatusViewModel;
            BackCommand = new MobileCommand(() => navigationService.Close(this));
        }

        /// <summary>
        /// The full-screen chart of a chart: its sheets (plot type, favourite periods, options, indicators, drawing tools, the Trading Central or
        /// BBSP target tapped on the chart) and main tools over the chart's period and plot type.
        /// </summary>
        public static PhoneFullScreenChartViewModel Create(IChartViewModel chartViewModel, string symbolName,
                                                           IChartFramePeriodSelectionService periodSelection,
                                                           IFavoriteChartFramePeriodPersistenceService favoritePeriods,
                                                           ChartOptionsService chartOptions, IChartSettingsPersistenceService chartSettings,
                                                           IChartIndicatorsService indicators, IMainThreadDrawingRepository drawings,
                                                           IMainThreadDispatcher mainThreadDispatcher,
                                                           IValueViewModel<ConnectionStatusType> connectionStatusViewModel,
                                                           INavigationService navigationService)
        {
            var colors = chartViewModel.ColorsViewModel;
            var plotType = chartViewModel.PanelsCollectionViewModel.MainPanelViewModel.PlotTypeViewModel;
            ChartSheetViewModel sheets = null;
            var targetSheet = new TradingCentralChartTargetSheetViewModel();
            var targetSettings = new TargetSettingsViewModel();
            var bbspNeutralSheet = new BbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>();
            var bbspLongShortSheet = new BbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>();
            sheets = new ChartSheetViewModel(colors)
            {
                PlotTypeSheetViewModel = new ChartPlotTypeSheetViewModel(colors, plotType, type =>
                {
                    if (plotType is MainPanelStateViewModel state)
                    {
                        state.PlotType = type;
                    }
                }, () => sheets.Hide()),
                FramePeriodSheetViewModel = new ChartFramePeriodSheetViewModel(colors, periodSelection, favoritePeriods,
                    new MobileCommand(() =>
                    {
                        sheets.Hide();
                        navigationService.Navigate<PeriodSelectorTabbedViewModel>();
                    }), () => sheets.Hide()),
                OptionsSheetViewModel = new ChartOptionsSheetViewModel(colors, chartOptions, chartSettings),
                IndicatorSheetViewModel = new ChartIndicatorSheetViewModel(colors, indicators, navigationService, () => sheets.Hide()),
                DrawingsSheetViewModel = new ChartDrawingsSheetViewModel(colors, drawings, mainThreadDispatcher, symbolName, () => sheets.Hide()),
                TradingCentralTargetSheetViewModel = targetSheet,
                BbspNeutralTargetSheetViewModel = bbspNeutralSheet,
                BbspLongShortTargetSheetViewModel = bbspLongShortSheet
            };
            var toolsPanel = new ChartToolsPanelViewModel(colors);
            toolsPanel.ChartMainToolsPanelViewModel = new ChartMainToolsPanelViewModel(colors, sheets, periodSelection, plotType,
                navigationService, () => toolsPanel.Show(SelectedToolsPanel.Crosshair));
            var fullScreenChart = new PhoneFullScreenChartViewModel(chartViewModel, toolsPanel, sheets, connectionStatusViewModel, navigationService);
            if (chartViewModel.PanelsCollectionViewModel.MainPanelViewModel is MainPanelViewModel mainPanel)
            {
                void ShowTarget(ITradingCentralTarget target)
                {
                    targetSheet.TargetActionSheetContentViewModel = new TradingCentralTargetActionSheetContentViewModel(target, targetSettings, navigationService);
                    if (sheets.SelectedSheet != ChartSheetKind.TradingCentral)
                    {
                        sheets.Toggle(ChartSheetKind.TradingCentral);
                    }
                }

                void ShowBbspTarget(BbspTargetViewModel target)
                {
                    var content = new BbspTargetChartSheetContentViewModel(target, navigationService);
                    ChartSheetKind kind = target.Target.Kind == BbspTargetKind.Neutral ? ChartSheetKind.BbspNeutral : ChartSheetKind.BbspLongShort;
                    if (kind == ChartSheetKind.BbspNeutral)
                    {
                        bbspNeutralSheet.ContentViewModel = content;
                    }
                    else
                    {
                        bbspLongShortSheet.ContentViewModel = content;
                    }

                    if (sheets.SelectedSheet != kind)
                    {
                        sheets.Toggle(kind);
                    }
                }

                mainPanel.TradingCentralTargetSelected += ShowTarget;
                mainPanel.BbspTargetSelected += ShowBbspTarget;
                fullScreenChart._dispose = () =>
                {
                    mainPanel.TradingCentralTargetSelected -= ShowTarget;
                    mainPanel.BbspTargetSelected -= ShowBbspTarget;
                };
            }

            return fullScreenChart;
        }

        public string AnalyticScreenId => "FullScreenChart";

        public IChartViewModel ChartViewModel { get; }

        public IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

        public IChartSheetViewModel ChartSheetViewModel { get; }

        public IValueViewModel<ConnectionStatusType> ConnectionStatusViewModel { get; }

        public IMobileCommand BackCommand { get; }

        public void Dispose()
        {
            _dispose?.Invoke();
        }
    }
}

/*
 * Drives the chart's main tools panel. Most short taps toggle a sheet kind on the shared sheets
 * view model. The period, drawings and settings long taps hide any sheet and navigate to a full
 * screen, while the other long taps reuse their short tap command. The panel mirrors the current
 * period, plot type and open sheet by re-raising those properties when their sources report a
 * change. The open sheet is renamed for the panel's buttons, for example FramePeriod becomes
 * ChartFramePeriods, while null and unmapped kinds pass through unchanged.
 */
using System;
using System.ComponentModel;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The chart's main tools: a short tap opens (or closes) the tool's sheet, a long tap opens its full screen where it has
    /// one (period selector, the list of drawings, chart options); the crosshair tool switches to the crosshair panel.
    /// </summary>
    public sealed class ChartMainToolsPanelViewModel : ViewModelBase, IChartMainToolsPanelViewModel, IDisposable
    {
        private readonly ChartSheetViewModel _sheets;
        private readonly IChartFramePeriodSelectionService _periodSelection;
        private readonly IPlotTypeViewModel _plotType;

        public ChartMainToolsPanelViewModel(IChartColorsViewModel colorsViewModel, ChartSheetViewModel sheets,
                                            IChartFramePeriodSelectionService periodSelection, IPlotTypeViewModel plotType,
                                            INavigationService navigationService, Action showCrosshair)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _sheets = sheets;
            _periodSelection = periodSelection;
            _plotType = plotType;

            ChartFramePeriodShortTapCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.FramePeriod));
            ChartFramePeriodLongTapCommand = new MobileCommand(() => OpenScreen<PeriodSelectorTabbedViewModel>(navigationService));
            PlotTypeShortTapCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.PlotType));
            // Same instance as the short tap, so a long tap on the plot type, indicator, order or
            // crosshair button acts exactly like a short one.
            PlotTypeLongTapCommand = PlotTypeShortTapCommand;
            IndicatorShortTapCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.IndicatorList));
            IndicatorLongTapCommand = IndicatorShortTapCommand;
            OrderShortTapCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.Symbol));
            OrderLongTapCommand = OrderShortTapCommand;
            DrawingShortTapCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.Drawings));
            DrawingLongTapCommand = new MobileCommand(() => OpenScreen<DrawingCollectionViewModel>(navigationService));
            // Hides the sheets first, then hands over to the caller's showCrosshair.
            CrosshairShortTapCommand = new MobileCommand(() =>
            {
                _sheets.Hide();
                showCrosshair();
            });
            CrosshairLongTapCommand = CrosshairShortTapCommand;
            SettingsShortTapCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.Options));
            SettingsLongTapCommand = new MobileCommand(() => OpenScreen<ChartOptionsPageViewModel>(navigationService));

            // These subscriptions keep this panel referenced by the three sources until Dispose.
            _periodSelection.Selected += OnPeriodSelected;
            _plotType.PropertyChanged += OnPlotTypeChanged;
            _sheets.PropertyChanged += OnSheetsChanged;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Read from the selection service on each access; OnPeriodSelected announces its changes.
        /// </summary>
        public ChartFramePeriod ChartFramePeriod => _periodSelection.Current;

        public ChartPlotType ChartPlotType => _plotType.PlotType;

        /// <summary>
        /// The open sheet as the tools panel names its buttons' sheets.
        /// </summary>
        public ChartSheetKind? SelectedSheet => _sheets.SelectedSheet switch
        {
            ChartSheetKind.FramePeriod => ChartSheetKind.ChartFramePeriods,
            ChartSheetKind.PlotType => ChartSheetKind.Main,
            ChartSheetKind.IndicatorList => ChartSheetKind.ChartIndicator,
            ChartSheetKind.Symbol => ChartSheetKind.Orders,
            ChartSheetKind.Drawings => ChartSheetKind.ChartTools,
            ChartSheetKind.Options => ChartSheetKind.Settings,
            var other => other
        };

        public IMobileCommand ChartFramePeriodShortTapCommand { get; }

        public IMobileCommand ChartFramePeriodLongTapCommand { get; }

        public IMobileCommand PlotTypeShortTapCommand { get; }

        public IMobileCommand PlotTypeLongTapCommand { get; }

        public IMobileCommand IndicatorShortTapCommand { get; }

        public IMobileCommand IndicatorLongTapCommand { get; }

        public IMobileCommand OrderShortTapCommand { get; }

        public IMobileCommand OrderLongTapCommand { get; }

        public IMobileCommand DrawingShortTapCommand { get; }

        public IMobileCommand DrawingLongTapCommand { get; }

        public IMobileCommand CrosshairShortTapCommand { get; }

        public IMobileCommand CrosshairLongTapCommand { get; }

        public IMobileCommand SettingsShortTapCommand { get; }

        public IMobileCommand SettingsLongTapCommand { get; }

        /// <summary>
        /// Must be called to drop the handlers on the period selection, the plot type and the
        /// sheets.
        /// </summary>
        public void Dispose()
        {
            _periodSelection.Selected -= OnPeriodSelected;
            _plotType.PropertyChanged -= OnPlotTypeChanged;
            _sheets.PropertyChanged -= OnSheetsChanged;
        }

        /// <summary>
        /// Hides the sheets first, then navigates to the screen of TViewModel; used by the period,
        /// drawings and settings long taps.
        /// </summary>
        private void OpenScreen<TViewModel>(INavigationService navigationService)
            where TViewModel : class, INavigatableViewModel
        {
            _sheets.Hide();
            navigationService.Navigate<TViewModel>();
        }

        /// <summary>
        /// Ignores the argument and re-raises ChartFramePeriod, which reads the selection service's
        /// Current value.
        /// </summary>
        private void OnPeriodSelected(ChartFramePeriod period)
        {
            RaisePropertyChanged(nameof(ChartFramePeriod));
        }

        /// <summary>
        /// Re-raises ChartPlotType on any property change of the plot type view model, whatever its
        /// name.
        /// </summary>
        private void OnPlotTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(ChartPlotType));
        }

        private void OnSheetsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes on only a change of SelectedSheet, re-raised under this panel's renamed
            // SelectedSheet.
            if (e.PropertyName == nameof(ChartSheetViewModel.SelectedSheet))
            {
                RaisePropertyChanged(nameof(SelectedSheet));
            }
        }
    }
}

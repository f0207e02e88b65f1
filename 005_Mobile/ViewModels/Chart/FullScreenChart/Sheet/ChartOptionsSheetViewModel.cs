/*
 * Builds the switches of the chart options sheet. Ten of them map to flags of the chart options
 * service: a switch reads on when all bits of its flag are set, and it writes through the
 * service's Set. Two map to the chart settings instead: manual drawing placement and the dark
 * theme. The sheet listens to the service's PropertyChanged and refreshes the ten flag switches,
 * so a change made elsewhere shows on the sheet; Dispose must be called to drop that subscription.
 */
using System;
using System.ComponentModel;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The chart's options as switches: what the chart shows (kept by the chart options), whether drawings are placed by
    /// tapping the chart and whether the chart is dark (both kept by the chart settings).
    /// </summary>
    public sealed class ChartOptionsSheetViewModel : ViewModelBase, IChartOptionsSheetViewModel, IDisposable
    {
        /// <summary>
        /// Shared by every flag switch's getter and setter, which read it each time they are
        /// called.
        /// </summary>
        private readonly ChartOptionsService _options;

        public ChartOptionsSheetViewModel(IChartColorsViewModel colorsViewModel, ChartOptionsService options,
                                          IChartSettingsPersistenceService settings)
        {
            // Must be set before the Create calls below, since Create passes this property to each
            // switch as it builds it.
            MainThreadChartColorsViewModel = colorsViewModel;
            _options = options;
            AskOption = Create(ChartOption.Ask, MobileStrings.Ask);
            BidOption = Create(ChartOption.Bid, MobileStrings.Bid);
            PositionsOption = Create(ChartOption.Positions, MobileStrings.ChartOption_Positions);
            OrdersOption = Create(ChartOption.Orders, MobileStrings.ChartOption_Orders);
            GridOption = Create(ChartOption.Grid, MobileStrings.ChartOption_Grid);
            PeriodSeparatorsOption = Create(ChartOption.PeriodSeparators, MobileStrings.ChartOption_PeriodSeparators);
            TickVolumeOption = Create(ChartOption.TickVolume, MobileStrings.ChartOption_TickVolume);
            IndicatorTitlesOption = Create(ChartOption.IndicatorTitles, MobileStrings.ChartOption_IndicatorTitles);
            TargetsOption = Create(ChartOption.Targets, MobileStrings.ChartOption_Targets);
            PriceAlertsOption = Create(ChartOption.PriceAlerts, MobileStrings.ChartOption_PriceAlerts);
            ManualDrawingPlacementOption = new ChartOptionSheetItemViewModel(colorsViewModel, MobileStrings.ChartOption_ManualDrawingPlacement,
                () => settings.IsDrawingPlacedByTapOnChart, isOn => settings.IsDrawingPlacedByTapOnChart = isOn);
            // The chained assignment stores the theme in the settings, then hands the same value
            // to the colours view model so the chart's colours follow at once; off means Light.
            DarkThemeOption = new ChartOptionSheetItemViewModel(colorsViewModel, MobileStrings.ChartOption_DarkTheme,
                () => settings.Theme == Theme.Dark, isOn => colorsViewModel.Theme = settings.Theme = isOn ? Theme.Dark : Theme.Light);
            // Until Dispose runs, the options service holds a reference to this sheet through the
            // handler.
            _options.PropertyChanged += OnOptionsChanged;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IChartOptionSheetItemViewModel AskOption { get; }

        public IChartOptionSheetItemViewModel BidOption { get; }

        public IChartOptionSheetItemViewModel PositionsOption { get; }

        public IChartOptionSheetItemViewModel OrdersOption { get; }

        public IChartOptionSheetItemViewModel GridOption { get; }

        public IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }

        public IChartOptionSheetItemViewModel TickVolumeOption { get; }

        public IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }

        public IChartOptionSheetItemViewModel TargetsOption { get; }

        public IChartOptionSheetItemViewModel PriceAlertsOption { get; }

        public IChartOptionSheetItemViewModel ManualDrawingPlacementOption { get; }

        public IChartOptionSheetItemViewModel DarkThemeOption { get; }

        public bool IsManualDrawingPlacementOptionVisible => true;

        public bool IsTargetsOptionEnabled => true;

        public bool ArePositionsAndOrdersOptionsEnabled => true;

        /// <summary>
        /// No tutorial is offered from the sheet.
        /// </summary>
        public IMobileCommand ShowTutorialCommand => null;

        /// <summary>
        /// Detaches from the options service; after this, changes made elsewhere no longer refresh
        /// the switches.
        /// </summary>
        public void Dispose()
        {
            _options.PropertyChanged -= OnOptionsChanged;
        }

        private ChartOptionSheetItemViewModel Create(ChartOption option, string name)
        {
            // The flag test needs every bit of option to be set: with Options holding only Ask and
            // Grid, the Bid switch computes (Options & Bid) as zero, which differs from Bid, so it
            // shows off.
            return new ChartOptionSheetItemViewModel(MainThreadChartColorsViewModel, name,
                () => (_options.Options & option) == option, isOn => _options.Set(option, isOn));
        }

        private void OnOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for any property name and refreshes only the ten flag switches; the theme and
            // drawing placement switches raise their own notification when written through
            // IsSelected.
            foreach (var item in new[] { AskOption, BidOption, PositionsOption, OrdersOption, GridOption, PeriodSeparatorsOption, TickVolumeOption,
                         IndicatorTitlesOption, TargetsOption, PriceAlertsOption })
            {
                ((ChartOptionSheetItemViewModel)item).Refresh();
            }
        }
    }
}

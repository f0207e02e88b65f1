/*
 * Exposes the chart options sheet to the view: one switch per option, flags that say whether some
 * switches are shown or enabled, and a tutorial command. In the sheet view model shown, the flags
 * are always true and the tutorial command is null, so a view that binds the command has to handle
 * null.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionsSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IChartOptionSheetItemViewModel AskOption { get; }

        IChartOptionSheetItemViewModel BidOption { get; }

        IChartOptionSheetItemViewModel PositionsOption { get; }

        IChartOptionSheetItemViewModel OrdersOption { get; }

        IChartOptionSheetItemViewModel GridOption { get; }

        IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }

        IChartOptionSheetItemViewModel TickVolumeOption { get; }

        IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }

        IChartOptionSheetItemViewModel TargetsOption { get; }

        IChartOptionSheetItemViewModel PriceAlertsOption { get; }

        IChartOptionSheetItemViewModel ManualDrawingPlacementOption { get; }

        IChartOptionSheetItemViewModel DarkThemeOption { get; }

        bool IsManualDrawingPlacementOptionVisible { get; }

        bool IsTargetsOptionEnabled { get; }

        bool ArePositionsAndOrdersOptionsEnabled { get; }

        IMobileCommand ShowTutorialCommand { get; }
    }
}

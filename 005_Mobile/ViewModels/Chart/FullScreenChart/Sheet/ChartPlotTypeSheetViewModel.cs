/*
 * Offers the five plot types as commands. Each command hands its type to the setPlotType callback
 * and then calls close, so picking a type applies it and then shuts the sheet, in that order.
 * SelectedChartPlotType is read from the plot type view model, and that view model's
 * PropertyChanged is forwarded as a change of this property until Dispose removes the handler.
 */
using System;
using System.ComponentModel;
using Common.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Picks how the chart draws its bars; picking one applies it and closes the sheet.
    /// </summary>
    public sealed class ChartPlotTypeSheetViewModel : ViewModelBase, IChartPlotTypeSheetViewModel, IDisposable
    {
        private readonly IPlotTypeViewModel _plotType;

        public ChartPlotTypeSheetViewModel(IChartColorsViewModel colorsViewModel, IPlotTypeViewModel plotType,
                                           Action<ChartPlotType> setPlotType, Action close)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _plotType = plotType;
            _plotType.PropertyChanged += OnPlotTypeChanged;

            // Builds one command per type; the lambda captures the type, so each command always
            // sets the type it was made for.
            IMobileCommand Set(ChartPlotType type) => new MobileCommand(() =>
            {
                setPlotType(type);
                close();
            });

            SetBarsCommand = Set(ChartPlotType.Bars);
            SetCandleSticksCommand = Set(ChartPlotType.CandleSticks);
            SetLineCommand = Set(ChartPlotType.Line);
            SetDotsCommand = Set(ChartPlotType.Dots);
            SetAreaCommand = Set(ChartPlotType.Area);
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public ChartPlotType SelectedChartPlotType => _plotType.PlotType;

        public IMobileCommand SetBarsCommand { get; }

        public IMobileCommand SetCandleSticksCommand { get; }

        public IMobileCommand SetLineCommand { get; }

        public IMobileCommand SetDotsCommand { get; }

        public IMobileCommand SetAreaCommand { get; }

        public void Dispose()
        {
            _plotType.PropertyChanged -= OnPlotTypeChanged;
        }

        /// <summary>
        /// Reacts to any property of the plot type view model, not only its plot type, and
        /// re-raises the selected type.
        /// </summary>
        private void OnPlotTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(SelectedChartPlotType));
        }
    }
}

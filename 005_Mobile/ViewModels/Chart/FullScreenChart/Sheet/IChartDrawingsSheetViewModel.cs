/*
 * Exposes to the view one add command per drawing type that the sheet offers, with change
 * notification and the chart colours; each property yields a command whose execution is defined by
 * the implementing view model.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartDrawingsSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IMobileCommand AddHorizontalLineCommand { get; }

        IMobileCommand AddVerticalLineCommand { get; }

        IMobileCommand AddTrendLineCommand { get; }

        IMobileCommand AddRayCommand { get; }

        IMobileCommand AddFibonacciRetracementCommand { get; }

        IMobileCommand AddEquidistantPriceChannelCommand { get; }

        IMobileCommand AddRectangleCommand { get; }

        IMobileCommand AddArrowLineCommand { get; }

        IMobileCommand AddTriangleCommand { get; }
    }
}

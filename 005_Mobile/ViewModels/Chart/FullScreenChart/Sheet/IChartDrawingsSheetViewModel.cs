using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartDrawingsSheetViewModel : IMainThreadChartColorsViewModelProvider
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

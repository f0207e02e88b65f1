using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// The dialog paging through the chart tutorial.
    /// </summary>
    public interface IChartTutorialDialogFragmentViewModel : IDialogViewModel
    {
        ChartTutorialViewModel ChartTutorialViewModel { get; }
    }
}

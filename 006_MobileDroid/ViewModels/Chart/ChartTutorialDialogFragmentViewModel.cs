/*
 * View model of the manually opened chart tutorial dialog. It reports the start to analytics and
 * gives the tutorial a callback that closes this view model through navigation.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// Shows the chart tutorial and closes itself once the tutorial is skipped or done.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ChartTutorialDialogFragmentViewModel))]
    public sealed class ChartTutorialDialogFragmentViewModel : ViewModelBase, IChartTutorialDialogFragmentViewModel
    {
        public ChartTutorialDialogFragmentViewModel(IAnalyticService analyticService, INavigationService navigationService)
        {
            // Tracked in the constructor, and the type is multi-instance, so every new instance
            // counts as one manual start.
            analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.Manual));
            ChartTutorialViewModel = new ChartTutorialViewModel(analyticService, () => navigationService.Close(this));
        }

        public string AnalyticScreenId => "Chart tutorial";

        public ChartTutorialViewModel ChartTutorialViewModel { get; }
    }
}

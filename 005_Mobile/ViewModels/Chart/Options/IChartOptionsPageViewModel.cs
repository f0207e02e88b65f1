/*
 * A navigable chart options page exposing its option list through a separate view model.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionsPageViewModel : INavigatableViewModel
    {
        IChartOptionListViewModel ChartOptionListViewModel { get; }
    }
}

/*
 * Holds a chart's main panel, fixed at construction, next to an observable collection of indicator
 * panels that starts empty. The collection instance is created once and never replaced, so a view
 * can subscribe to its changes a single time.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>The main panel of a chart and the indicator panels under it.</summary>
    public sealed class ChartPanelsCollectionViewModel : ViewModelBase, IChartPanelsCollectionViewModel
    {
        public ChartPanelsCollectionViewModel(IMainPanelViewModel mainPanelViewModel)
        {
            MainPanelViewModel = mainPanelViewModel;
        }

        public IMainPanelViewModel MainPanelViewModel { get; }

        public ObservableCollectionWithAsserts<IIndicatorPanelViewModel> IndicatorPanels { get; } = new ObservableCollectionWithAsserts<IIndicatorPanelViewModel>();
    }
}

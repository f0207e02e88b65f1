/*
 * A chart's main panel plus its indicator panels, the latter in an observable collection so views
 * see additions and removals.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IChartPanelsCollectionViewModel : INotifyPropertyChanged
    {
        IMainPanelViewModel MainPanelViewModel { get; }

        ObservableCollectionWithAsserts<IIndicatorPanelViewModel> IndicatorPanels { get; }
    }
}

/*
 * Live list of a target's levels as panel-placed wrappers; ObservableCollection lets the chart
 * follow adds and removals.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
    public interface ITradingCentralTargetLevelsViewModel : INotifyPropertyChanged
    {
        ObservableCollection<TradingCentralLevelWrapperViewModel> Levels { get; }
    }
}

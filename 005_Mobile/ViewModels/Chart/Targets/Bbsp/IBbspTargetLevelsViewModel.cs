/*
 * Live list of a BBSP target's levels; ObservableCollection lets the chart follow adds and
 * removals.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    public interface IBbspTargetLevelsViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IBbspLevelViewModel> Levels { get; }
    }
}

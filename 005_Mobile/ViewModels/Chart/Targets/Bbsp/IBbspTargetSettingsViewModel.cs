/*
 * One user toggle: whether every level of the BBSP target is displayed.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    public interface IBbspTargetSettingsViewModel : INotifyPropertyChanged
    {
        bool DisplayAllLevels { get; set; }
    }
}

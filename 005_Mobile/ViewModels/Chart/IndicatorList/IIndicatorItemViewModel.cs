/*
 * Contract for one indicator row: its name, parameter summary and expanded state, with commands to
 * toggle expansion and to remove it.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorItemViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string Parameters { get; }

        bool IsExpanded { get; }

        IMobileCommand ToggleIsExpandedCommand { get; }

        IMobileCommand RemoveCommand { get; }
    }
}

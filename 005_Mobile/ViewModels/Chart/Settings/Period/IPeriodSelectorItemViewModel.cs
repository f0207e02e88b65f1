/*
 * One entry of a period list as bound: its label, its selected and favourite state, and commands
 * to apply it or toggle the favourite.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorItemViewModel : INotifyPropertyChanged
    {
        string Text { get; }

        bool IsSelected { get; }

        bool IsFavorite { get; }

        IMobileCommand ApplyCommand { get; }

        IMobileCommand ToggleIsFavoriteCommand { get; }
    }
}

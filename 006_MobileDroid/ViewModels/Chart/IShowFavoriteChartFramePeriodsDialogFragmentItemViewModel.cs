/*
 * Row contract of the favourite periods dialog: title, selected mark and click command, with
 * change notification for binding.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        bool IsSelected { get; }

        IMobileCommand ClickCommand { get; }
    }
}

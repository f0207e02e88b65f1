/*
 * A favourite period row as the view sees it: its title, its selected state and the command run on
 * a tap.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IFavoriteChartFramePeriodViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        string Title { get; }

        bool IsSelected { get; }

        IMobileCommand ClickCommand { get; }
    }
}

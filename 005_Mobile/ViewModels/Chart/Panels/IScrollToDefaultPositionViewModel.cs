/*
 * A command that scrolls the chart back to its end, plus the kind of default position as
 * observable state.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IScrollToDefaultPositionViewModel : INotifyPropertyChanged
    {
        IMobileCommand ScrollToTheEndCommand { get; }

        ScrollToDefaultPositionKind ScrollToDefaultPositionKind { get; }
    }
}

using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// The label of a stop loss or take profit line: its title, distance in pips, profit at that price, and the taps
    /// that remove the protection.
    /// </summary>
    public interface IProtectionDetailsViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        string PipsWithTitle { get; }

        IValueViewModel<string> FormattedProfitViewModel { get; }

        IMobileCommand RemoveProtectionSingleTapCommand { get; }

        IMobileCommand RemoveProtectionDoubleTapCommand { get; }
    }
}

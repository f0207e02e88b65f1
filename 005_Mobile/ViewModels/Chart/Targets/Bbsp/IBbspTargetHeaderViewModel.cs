/*
 * Header shared by BBSP sheets and screens: chart type, symbol, formatted time and a command to
 * open the details.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    public interface IBbspTargetHeaderViewModel : INotifyPropertyChanged
    {
        string ChartType { get; }

        string SymbolTitle { get; }

        string DateTimeString { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}

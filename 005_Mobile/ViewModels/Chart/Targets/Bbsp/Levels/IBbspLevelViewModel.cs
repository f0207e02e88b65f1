/*
 * Contract of a drawable BBSP level: kind, title, price, formatted pips, panel and tap command.
 * Its colors come from the inherited main-thread colors provider.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    public interface IBbspLevelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        BbspLevelType LevelType { get; }

        string Title { get; }

        double Price { get; }

        string FormattedPips { get; }

        IPanelContext PanelContext { get; }

        IMobileCommand TapCommand { get; }
    }
}

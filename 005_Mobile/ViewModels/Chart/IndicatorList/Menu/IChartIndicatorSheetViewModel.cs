/*
 * Contract for the indicator sheet: the recently used rows as a non-generic list, whether to show
 * them, and the search and edit commands.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IChartIndicatorSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        System.Collections.IEnumerable RecentlyUsedIndicators { get; }

        bool IsRecentlyUsedIndicatorsVisible { get; }

        IMobileCommand Search { get; }

        IMobileCommand Edit { get; }
    }
}

using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    /// <summary>
    /// A recently used indicator in the chart's indicator sheet; tapping it adds the indicator to the chart.
    /// </summary>
    public interface IChartIndicatorSheetItemViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        IMobileCommand Add { get; }
    }
}

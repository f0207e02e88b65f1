/*
 * Contract for the chart view model: its initialization and invalid-data flags, colours, panel
 * collection and size provider, with changes raised through INotifyPropertyChanged.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IChartViewModel : INotifyPropertyChanged
    {
        bool Initialized { get; }

        bool HasInvalidDataError { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        IChartPanelsCollectionViewModel PanelsCollectionViewModel { get; }

        ISizeProvider SizeProvider { get; }
    }
}

/*
 * Contract for a panel's crosshair layer: its panel context, its colours, whether the measure
 * crosshair is active, and the view models of the prime and measure crosshairs, with change
 * notification.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairToolPanelViewModel : INotifyPropertyChanged
    {
        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        bool IsMeasureActive { get; }

        ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }

        ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }
    }
}

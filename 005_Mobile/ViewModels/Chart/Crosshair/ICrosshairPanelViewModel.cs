/*
 * Contract a panel view binds to for one crosshair: the chart context, the colours, whether the
 * crosshair is shown, its time label and its price line. Changes are announced through
 * INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public interface ICrosshairPanelViewModel : INotifyPropertyChanged
    {
        IChartContext ChartContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        bool IsActive { get; }

        ICrosshairDateTimeViewModel DateTimeViewModel { get; }

        IPriceLineViewModel UIThreadPriceLineViewModel { get; }
    }
}

/*
 * One price line on a panel, with the panel context and colors needed to draw it; Price may be
 * null.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPriceLineViewModel : INotifyPropertyChanged
    {
        double? Price { get; }

        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }
    }
}

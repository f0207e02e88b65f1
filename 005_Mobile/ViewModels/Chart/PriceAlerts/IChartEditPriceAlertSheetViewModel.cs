/*
 * What the edit-alert sheet binds to: the editable price, and the step and digit limit for
 * entering it.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartEditPriceAlertSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        decimal? Price { get; set; }

        decimal PriceStep { get; }

        int MaxDigitsAfterDot { get; }
    }
}

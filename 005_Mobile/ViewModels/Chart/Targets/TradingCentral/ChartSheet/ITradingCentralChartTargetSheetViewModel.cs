/*
 * A chart's target sheet that holds only the shared action sheet content view model.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.Common;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    public interface ITradingCentralChartTargetSheetViewModel : INotifyPropertyChanged
    {
        ITargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }
    }
}

/*
 * The part of the price lines view model that the views bind to: the items, the top item, the
 * limit warning and its command, all with change notifications.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IChartPriceScrollablesMainThreadViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IChartPriceScrollableViewModel> Items { get; }

        IChartPriceScrollableViewModel TopItem { get; set; }

        bool IsWarningImageVisible { get; }

        IMobileCommand ShowLimitWarningDialogCommand { get; }
    }
}

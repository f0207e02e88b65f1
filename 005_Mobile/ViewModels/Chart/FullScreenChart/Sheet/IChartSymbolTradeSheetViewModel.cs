using System.ComponentModel;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartSymbolTradeSheetViewModel : INotifyPropertyChanged
    {
    }
}

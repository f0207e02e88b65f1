/*
 * Exposes the trade view model shown on the chart's symbol sheet, with change notification.
 */
using System.ComponentModel;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartSymbolTradeSheetViewModel : INotifyPropertyChanged
    {
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }
    }
}

/*
 * A card exposing an untyped sequence of statistics items with change notification.
 */
using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewTradeStatisticsCardViewModel : INotifyPropertyChanged
    {
        IEnumerable Items { get; }
    }
}

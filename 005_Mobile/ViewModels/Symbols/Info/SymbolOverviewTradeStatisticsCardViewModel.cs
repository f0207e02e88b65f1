using System.Collections;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolOverviewTradeStatisticsCardViewModel : ViewModelBase, ISymbolOverviewTradeStatisticsCardViewModel
    {
        public SymbolOverviewTradeStatisticsCardViewModel(IEnumerable items)
        {
            Items = items;
        }

        public IEnumerable Items { get; }
    }
}

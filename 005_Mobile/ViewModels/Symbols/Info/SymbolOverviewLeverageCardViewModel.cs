using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolOverviewLeverageCardViewModel : ViewModelBase, ISymbolOverviewLeverageCardViewModel
    {
        public SymbolOverviewLeverageCardViewModel(IReadOnlyList<ISymbolDynamicLeverageTierViewModel> tiers)
        {
            Tiers = tiers;
        }

        public IReadOnlyList<ISymbolDynamicLeverageTierViewModel> Tiers { get; }
    }
}

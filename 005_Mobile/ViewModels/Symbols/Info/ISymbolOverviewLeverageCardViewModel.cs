/*
 * A card listing leverage tiers, able to notify the view when they change.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewLeverageCardViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<ISymbolDynamicLeverageTierViewModel> Tiers { get; }
    }
}

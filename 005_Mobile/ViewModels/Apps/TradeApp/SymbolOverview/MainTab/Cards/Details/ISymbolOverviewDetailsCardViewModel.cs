/*
 * Contract the details card binds to: the symbol's description text, its property rows, and an
 * inverted rate with a flag saying whether it shows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    public interface ISymbolOverviewDetailsCardViewModel : INotifyPropertyChanged
    {
        string SymbolDescription { get; }

        IReadOnlyList<ISymbolPropertyViewModel> PropertiesBlock { get; }

        bool IsInvertedRateVisible { get; }

        IInvertedRateViewModel InvertedRate { get; }
    }
}

/*
 * Turns a sequence of symbols into row view models sorted by name. The result is materialised once
 * into an array, so the list stays fixed for the screen's life.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// The symbols a broker message is about, by name.
    /// </summary>
    public sealed class AffectedSymbolListViewModel : ViewModelBase, INavigatableViewModel
    {
        public AffectedSymbolListViewModel(IEnumerable<ISymbol> symbols, IFactory<ISymbol, SymbolOverviewViewModel> overviewFactory, INavigationService navigationService)
        {
            // OrderBy is a stable sort with the default string comparer, so equal names keep their
            // input order; an empty sequence gives an empty list.
            Items = symbols
                .OrderBy(s => s.Name)
                .Select(s => new AffectedSymbolItemViewModel(s, overviewFactory, navigationService))
                .ToArray();
        }

        public string AnalyticScreenId => "AffectedSymbols";

        public IReadOnlyList<AffectedSymbolItemViewModel> Items { get; }
    }
}

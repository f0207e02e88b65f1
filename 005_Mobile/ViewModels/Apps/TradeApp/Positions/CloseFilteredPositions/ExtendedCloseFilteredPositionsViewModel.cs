/*
 * Adds a per-symbol tick list to the close filter. The symbol search gets the same positions and
 * calls OnFilterChanged when a tick changes, which refreshes the count and the command. The
 * overridden IsSymbolSelected then limits Matching to the ticked symbols.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// The close filter that also limits the closing to the ticked symbols.
    /// </summary>
    public sealed class ExtendedCloseFilteredPositionsViewModel : CloseFilteredPositionsViewModel, IExtendedCloseFilteredPositionsViewModel
    {
        private readonly SymbolSearchViewModel _symbolSearch;

        public ExtendedCloseFilteredPositionsViewModel(IReadOnlyList<IPositionViewModel> positions, INavigationService navigationService)
            : base(positions, navigationService)
        {
            // OnFilterChanged is passed as a callback, so ticking a symbol refreshes the base
            // class's count and command.
            _symbolSearch = new SymbolSearchViewModel(positions, OnFilterChanged);
        }

        public ISymbolSearchViewModel SymbolSearchViewModel => _symbolSearch;

        protected override bool IsSymbolSelected(string symbolName)
        {
            // IsSymbolSelected is virtual and the base constructor runs before this field is
            // assigned. Until then every symbol counts as selected.
            return _symbolSearch == null || _symbolSearch.IsSelected(symbolName);
        }
    }
}

/*
 * Builds one tickable entry per distinct symbol among the positions, sorted by name. The search
 * text filters only which entries the view sees, while IsSelected and AreAllSymbolsSelected always
 * use every entry. Each tick change raises AreAllSymbolsSelected and then calls the owner's
 * callback. Toggle all flips every entry, so a list of n symbols sends n callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// All symbols start ticked; the search text shows only the symbols whose name contains it.
    /// </summary>
    public sealed class SymbolSearchViewModel : ViewModelBase, ISymbolSearchViewModel
    {
        private readonly SelectableSymbolViewModel[] _all;
        private readonly Action _selectionChanged;
        private string _symbolSearchText;

        public SymbolSearchViewModel(IEnumerable<IPositionViewModel> positions, Action selectionChanged)
        {
            _selectionChanged = selectionChanged;
            // Groups positions by exact symbol name. Two positions on EURUSD and one on GBPUSD
            // give the entries "EURUSD (2)" and "GBPUSD (1)".
            _all = positions.GroupBy(p => p.SymbolName).OrderBy(g => g.Key)
                .Select(g => new SelectableSymbolViewModel(g.Key, g.Count(), OnSelectionChanged))
                .ToArray();
            // Setting the text to null brings back the full list, because the list treats null and
            // empty alike.
            ClearSymbolSearchTextCommand = new MobileCommand(() => SymbolSearchText = null);
            ToggleAreAllSymbolsSelectedCommand = new MobileCommand(ToggleAll);
        }

        public string SymbolSearchText
        {
            get => _symbolSearchText;
            set
            {
                // The visible list is computed from the text, so its change notice goes out with
                // the text's.
                if (SetProperty(ref _symbolSearchText, value))
                {
                    RaisePropertyChanged(nameof(SelectableSymbolsList));
                }
            }
        }

        public string FindSymbolHint => "Find symbol";

        public IMobileCommand ClearSymbolSearchTextCommand { get; }

        /// <summary>
        /// A null or empty text returns the stored array itself. Otherwise a new array holds the
        /// names that contain the text, ignoring case, so "usd" matches "EURUSD".
        /// </summary>
        public IReadOnlyList<ISelectableSymbolViewModel> SelectableSymbolsList => string.IsNullOrEmpty(_symbolSearchText)
            ? _all
            : _all.Where(s => s.SymbolName.IndexOf(_symbolSearchText, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

        /// <summary>
        /// True for an empty symbol list, since All over no items is true.
        /// </summary>
        public bool AreAllSymbolsSelected => _all.All(s => s.IsSelected);

        public IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }

        public bool IsSelected(string symbolName)
        {
            // Hidden entries still count, so a search never drops a ticked symbol from the filter.
            // A name not in the list gives false.
            return _all.Any(s => s.SymbolName == symbolName && s.IsSelected);
        }

        private void ToggleAll()
        {
            // When all are ticked, this unticks all. Otherwise, even with only one unticked, it
            // ticks all.
            bool select = !AreAllSymbolsSelected;
            foreach (SelectableSymbolViewModel symbol in _all)
            {
                symbol.IsSelected = select;
            }
        }

        private void OnSelectionChanged()
        {
            RaisePropertyChanged(nameof(AreAllSymbolsSelected));
            // The all-selected state is announced before the owner recounts.
            _selectionChanged?.Invoke();
        }
    }
}

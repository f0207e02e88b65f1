/*
 * One symbol in the filter list. It starts ticked and calls back its owner only when its tick
 * really changes. The toggle command flips IsSelected through the setter, so a tap reaches the
 * same callback as a direct set.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public sealed class SelectableSymbolViewModel : ViewModelBase, ISelectableSymbolViewModel
    {
        private readonly Action _selectionChanged;
        /// <summary>
        /// Starts true, so a new list has every symbol selected.
        /// </summary>
        private bool _isSelected = true;

        public SelectableSymbolViewModel(string symbolName, int positionsCount, Action selectionChanged)
        {
            SymbolName = symbolName;
            // The count is fixed at construction. Three positions on EURUSD give "EURUSD (3)".
            SymbolNameWithPositionsCount = $"{symbolName} ({positionsCount})";
            _selectionChanged = selectionChanged;
            ToggleSelectedCommand = new MobileCommand(() => IsSelected = !IsSelected);
        }

        public string SymbolName { get; }

        public string SymbolNameWithPositionsCount { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The callback fires only when the value differs, so the owner is never told about
                // a no-op set.
                if (SetProperty(ref _isSelected, value))
                {
                    _selectionChanged();
                }
            }
        }

        public IMobileCommand ToggleSelectedCommand { get; }
    }
}

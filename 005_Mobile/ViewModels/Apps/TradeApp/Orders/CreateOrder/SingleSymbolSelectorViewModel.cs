using System.Collections;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The ticket's symbol, offered as the only choice (as the selector item the symbol combo box shows).
    /// </summary>
    public sealed class SingleSymbolSelectorViewModel : ViewModelBase, ISymbolSelectorViewModel
    {
        private object _selectedSymbol;

        public SingleSymbolSelectorViewModel(ISymbol symbol)
        {
            var item = new SymbolSelectorItemViewModel(symbol);
            Symbols = new[] { item };
            _selectedSymbol = item;
        }

        public IEnumerable Symbols { get; }

        public object SelectedSymbol
        {
            get => _selectedSymbol;
            set => SetProperty(ref _selectedSymbol, value ?? _selectedSymbol);
        }
    }
}

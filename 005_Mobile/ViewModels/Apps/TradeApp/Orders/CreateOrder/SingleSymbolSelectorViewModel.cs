using System.Collections;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The ticket's symbol, offered as the only choice.
    /// </summary>
    public sealed class SingleSymbolSelectorViewModel : ViewModelBase, ISymbolSelectorViewModel
    {
        private object _selectedSymbol;

        public SingleSymbolSelectorViewModel(ISymbol symbol)
        {
            Symbols = new[] { symbol };
            _selectedSymbol = symbol;
        }

        public IEnumerable Symbols { get; }

        public object SelectedSymbol
        {
            get => _selectedSymbol;
            set => SetProperty(ref _selectedSymbol, value ?? _selectedSymbol);
        }
    }
}

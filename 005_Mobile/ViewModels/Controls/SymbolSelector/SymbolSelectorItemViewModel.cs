/*
 * One entry of the symbol selector: the symbol, its name as the title, and a watchable trading
 * status.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    public sealed class SymbolSelectorItemViewModel : ViewModelBase, ISymbolSelectorItemViewModel
    {
        public SymbolSelectorItemViewModel(ISymbol symbol, SymbolState symbolState = SymbolState.Tradable)
        {
            Symbol = symbol;
            // The status starts from the given state, tradable by default, and is wrapped so it
            // can be replaced and observed.
            SymbolStatus = new ValueViewModel<ISymbolStatusViewModel>(new SymbolStatusViewModel(symbolState));
        }

        public ISymbol Symbol { get; }

        public string Title => Symbol.Name;

        public IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        /// <summary>
        /// Returns the symbol's name, so a list without a template shows it as text.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}

/*
 * Pairs a header with a value as two fixed string view models, forming one labelled row of symbol
 * properties; neither changes after construction.
 */
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolPropertyViewModel : ISymbolPropertyViewModel
    {
        public SymbolPropertyViewModel(string header, string value)
        {
            Header = new ValueViewModel<string>(header);
            ValueSource = new ValueViewModel<string>(value);
        }

        public IValueViewModel<string> Header { get; }

        public IValueViewModel<string> ValueSource { get; }
    }
}

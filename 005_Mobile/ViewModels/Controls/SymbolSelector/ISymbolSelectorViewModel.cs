using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>
    /// The picker of the symbol a screen is about.
    /// </summary>
    public interface ISymbolSelectorViewModel : INotifyPropertyChanged
    {
        IEnumerable Symbols { get; }

        object SelectedSymbol { get; set; }
    }
}

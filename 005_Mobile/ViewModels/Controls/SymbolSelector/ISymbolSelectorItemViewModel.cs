using System.ComponentModel;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>
    /// A symbol offered by a symbol picker: its name and state icon.
    /// </summary>
    public interface ISymbolSelectorItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }
    }
}

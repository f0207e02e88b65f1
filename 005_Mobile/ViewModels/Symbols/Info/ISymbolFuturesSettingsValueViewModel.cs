/*
 * A titled text value that can notify the view of changes.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolFuturesSettingsValueViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        string Value { get; }
    }
}

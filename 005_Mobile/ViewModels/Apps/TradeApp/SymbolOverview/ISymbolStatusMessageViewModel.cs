/*
 * Describes a bindable status message and whether it should be shown.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolStatusMessageViewModel : INotifyPropertyChanged
    {
        bool IsMessageVisible { get; }

        string Message { get; }
    }
}

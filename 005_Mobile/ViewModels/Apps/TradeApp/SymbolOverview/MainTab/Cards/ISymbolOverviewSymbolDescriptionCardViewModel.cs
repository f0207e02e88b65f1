/*
 * Contract for the symbol description card: visibility, the description as HTML, and an optional
 * image given as raw bytes.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewSymbolDescriptionCardViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        string DescriptionHtml { get; }

        byte[] ImageByteArray { get; }

        bool IsImageVisible { get; }
    }
}

using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Symbol
{
    /// <summary>
    /// The deal's symbol and the directions it opened and closed in.
    /// </summary>
    public interface IDealDetailsSymbolCardViewModel : INotifyPropertyChanged
    {
        string SymbolNameTitle { get; }

        string SymbolName { get; }

        string SymbolDescriptionTitle { get; }

        string SymbolDescription { get; }

        string OpeningDirection { get; }

        string ClosingDirection { get; }

        bool IsClosingDirectionVisible { get; }
    }
}

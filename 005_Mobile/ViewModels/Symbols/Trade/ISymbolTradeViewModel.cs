using System.ComponentModel;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The trade buttons of a symbol: quick trade ones when quick trade is on, regular ones otherwise.
    /// </summary>
    public interface ISymbolTradeViewModel : INotifyPropertyChanged
    {
        bool IsQuickTradeEnabled { get; }

        ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        ISymbolRegularTradeViewModel RegularTradeViewModel { get; }
    }
}

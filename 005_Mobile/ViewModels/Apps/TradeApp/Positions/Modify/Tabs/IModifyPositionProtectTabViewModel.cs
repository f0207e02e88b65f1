/*
 * The contract for the tab that edits a position's take profit and stop loss. It exposes both
 * editors, the entry price, the symbol's quotes and a sticky button whose state goes with the
 * modify command.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// Set or change a position's take profit and stop loss.
    /// </summary>
    public interface IModifyPositionProtectTabViewModel : ITabViewModel
    {
        IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }

        IModifyPositionStopLossViewModel StopLossViewModel { get; }

        /// <summary>
        /// Already formatted for display.
        /// </summary>
        string EntryPrice { get; }

        ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        StickyButtonState StickyButtonState { get; }

        IMobileCommand ModifyCommand { get; }
    }
}

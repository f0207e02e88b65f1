/*
 * The contract for a position's main tab: the trade direction, a size editor, the position and its
 * quotes, a sticky button with title and subtitle, and commands to modify, double, reverse or
 * close the position.
 */
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// Change a position's size, double it, reverse it or close it.
    /// </summary>
    public interface IModifyPositionMainTabViewModel : ITabViewModel
    {
        /// <summary>
        /// Settable, so the view can switch the direction the tab works with.
        /// </summary>
        TradeSide Direction { get; set; }

        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        IModifiedPositionViewModel PositionViewModel { get; }

        ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        StickyButtonState StickyButtonState { get; }

        string StickyButtonTitle { get; }

        string StickyButtonSubtitle { get; }

        IMobileCommand ModifyCommand { get; }

        IMobileCommand DoubleCommand { get; }

        IMobileCommand ReverseCommand { get; }

        IMobileCommand CloseCommand { get; }
    }
}

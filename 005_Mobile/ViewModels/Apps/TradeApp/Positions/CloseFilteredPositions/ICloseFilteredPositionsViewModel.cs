using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Closes the positions of the chosen sides and the chosen results (in profit, at a loss).
    /// </summary>
    public interface ICloseFilteredPositionsViewModel : INavigatableViewModel
    {
        bool IsBuyTradeSideSelected { get; set; }

        bool IsSellTradeSideSelected { get; set; }

        bool IsNetPnLProfitableSelected { get; set; }

        bool IsNetPnLLosingSelected { get; set; }

        string ClosePositionsCommandText { get; }

        IMobileCommand ClosePositionsCommand { get; }
    }
}

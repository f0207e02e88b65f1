using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// Open positions as a table, or grouped by symbol; the footer closes them.
    /// </summary>
    public interface IPositionsTabViewModel : ITabViewModel
    {
        IUIThreadCollection<IPositionViewModel> Positions { get; }

        IExpandableCollectionAdapter AggregatedPositions { get; }

        bool IsShowingPositionsTableView { get; }

        bool IsShowingAggregatedPositions { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }

        IMobileCommand ClosePositionsCommand { get; }

        string ClosePositionsCommandText { get; }

        bool IsClosePositionsCommandVisible { get; }
    }
}

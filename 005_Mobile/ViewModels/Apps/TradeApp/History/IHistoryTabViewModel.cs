/*
 * A history tab's shape: a sorting header, sorted deal rows and a loading status.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IHistoryTabViewModel : ITabViewModel
    {
        IHistoryTabHeaderViewModelBase HistoryTabHeaderViewModel { get; }

        IReadOnlyList<IDealViewModel> Items { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}

using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// Every closed deal of the account, with the account's total.
    /// </summary>
    public sealed class MainHistoryTabViewModel : HistoryTabViewModelBase
    {
        public MainHistoryTabViewModel(ILoadingStatusProvider loadingStatusProvider)
            : base(TabsViewType.Total, loadingStatusProvider)
        {
        }

        public void Show(IReadOnlyList<IDealViewModel> deals)
        {
            SetDeals(deals, deals.Sum(d => d.NetPL));
        }
    }
}

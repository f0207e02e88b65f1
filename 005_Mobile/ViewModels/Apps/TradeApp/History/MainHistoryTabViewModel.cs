/*
 * History tab over all of the account's deal rows. It rebuilds on every trading change and
 * volume-unit change. The total is the sum of every row's rounded result, while the shown result
 * covers only the filtered rows.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// Every closed deal of the account, with the account's total, refreshed as the account's trading changes.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MainHistoryTabViewModel))]
    public sealed class MainHistoryTabViewModel : HistoryTabViewModelBase
    {
        private readonly TradeServices _services;

        public MainHistoryTabViewModel(TradeServices services)
            : base(TabsViewType.Total, services)
        {
            _services = services;
            // Unhooked in Dispose. The base constructor has already run, so Refresh can use the
            // filter.
            _services.Trading.Changed += Refresh;
            _services.VolumeUnitChanged += Refresh;
            Refresh();
        }

        public override void Dispose()
        {
            _services.Trading.Changed -= Refresh;
            _services.VolumeUnitChanged -= Refresh;
            base.Dispose();
        }

        private void Refresh()
        {
            IReadOnlyList<IDealViewModel> deals = _services.DealRows();
            SetDeals(deals, deals.Sum(d => d.NetPL));
        }
    }
}

/*
 * Fills a tab with the account's orders. It rebuilds every row on each trading change and on each
 * volume unit change. Refresh runs once in the constructor, so the tab starts filled. Dispose
 * removes both handlers before the base is disposed.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Every pending order of the account, refreshed as the account's trading changes.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MainOrdersTabViewModel))]
    public sealed class MainOrdersTabViewModel : OrdersTabViewModelBase
    {
        private readonly TradeServices _services;

        public MainOrdersTabViewModel(TradeServices services)
            : base(services)
        {
            _services = services;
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
            // The filter accepts every order.
            SetItems(_services.OrderRows(o => true));
        }
    }
}

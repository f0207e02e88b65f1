/*
 * Lists every open position of the account. It rebuilds the rows through the base class's
 * SetPositions whenever trading or the volume unit changes. The constructor subscribes and fills
 * the list at once. Dispose unsubscribes before the base class disposes its own state.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// Every open position of the account, refreshed as the account's trading changes.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MainPositionsTabViewModel))]
    public sealed class MainPositionsTabViewModel : PositionsTabViewModelBase
    {
        private readonly TradeServices _services;

        public MainPositionsTabViewModel(TradeServices services)
            : base(services)
        {
            _services = services;
            // These events may be raised off the UI thread.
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
            // A predicate that is always true means no position is filtered out.
            SetPositions(_services.PositionRows(p => true));
        }
    }
}

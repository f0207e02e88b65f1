using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// The open positions of one symbol, refreshed as the account's trading changes.
    /// </summary>
    public sealed class SymbolPositionsTabViewModel : PositionsTabViewModelBase
    {
        private readonly string _symbolName;
        private readonly TradeServices _services;

        public SymbolPositionsTabViewModel(string symbolName, TradeServices services)
            : base(services)
        {
            _symbolName = symbolName;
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

        /// <summary>
        /// The positions are of one symbol, so the screen picks by side and result only.
        /// </summary>
        protected override INavigatableViewModel CreateClosePositionsViewModel(IReadOnlyList<IPositionViewModel> positions, INavigationService navigationService)
        {
            return new CloseFilteredPositions.CloseFilteredPositionsViewModel(positions, navigationService);
        }

        private void Refresh()
        {
            SetPositions(_services.PositionRows(p => p.Symbol.Name == _symbolName));
        }
    }
}

using System.Collections.Generic;
using Common.Domain.Repositories;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// Every open position of the account.
    /// </summary>
    public sealed class MainPositionsTabViewModel : PositionsTabViewModelBase
    {
        public MainPositionsTabViewModel(ILoadingStatusProvider loadingStatusProvider)
            : base(loadingStatusProvider)
        {
        }

        public void Show(IEnumerable<IPositionViewModel> positions)
        {
            SetPositions(positions);
        }
    }
}

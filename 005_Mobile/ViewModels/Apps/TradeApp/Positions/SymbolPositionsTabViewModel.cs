using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// The open positions of one symbol.
    /// </summary>
    public sealed class SymbolPositionsTabViewModel : PositionsTabViewModelBase
    {
        private readonly string _symbolName;

        public SymbolPositionsTabViewModel(string symbolName, ILoadingStatusProvider loadingStatusProvider)
            : base(loadingStatusProvider)
        {
            _symbolName = symbolName;
        }

        public void Show(IEnumerable<IPositionViewModel> positions)
        {
            SetPositions(positions.Where(p => p.SymbolName == _symbolName));
        }
    }
}

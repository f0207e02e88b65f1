/*
 * Lets the user tick filters by side and by profit or loss, shows how many positions match, and
 * closes those positions. The set of matching positions is never stored. Matching recomputes it
 * from the current flags and the current NetProfit of every position each time. Changing a flag,
 * or a change to any position's NetProfit, refreshes the button text and the command's enabled
 * state. Subclasses can narrow the match by symbol through IsSymbolSelected and call
 * OnFilterChanged when their own filter changes.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Counts the positions the ticked filters match (as their P&L moves) and closes them, then closes the screen.
    /// </summary>
    public class CloseFilteredPositionsViewModel : ViewModelBase, ICloseFilteredPositionsViewModel
    {
        /// <summary>
        /// The fixed set of candidates. Rows are neither added nor removed afterwards.
        /// </summary>
        private readonly IReadOnlyList<IPositionViewModel> _positions;
        private readonly MobileCommand _closePositionsCommand;
        /// <summary>
        /// All four filters start ticked, so at first every position matches.
        /// </summary>
        private bool _isBuy = true;
        private bool _isSell = true;
        private bool _isProfitable = true;
        private bool _isLosing = true;

        public CloseFilteredPositionsViewModel(IReadOnlyList<IPositionViewModel> positions, INavigationService navigationService)
        {
            _positions = positions;
            // Closing also closes this screen, even when some closes are still pending.
            _closePositionsCommand = new MobileCommand(
                () =>
                {
                    // The matches are copied first, so P&L moves during the loop cannot change
                    // which positions get closed.
                    foreach (IPositionViewModel position in Matching().ToArray())
                    {
                        position.CloseDoubleTapCommand.Execute(null);
                    }

                    navigationService.Close(this);
                },
                () => Matching().Any());
            foreach (IPositionViewModel position in positions)
            {
                // A position turning profitable or losing changes what the P&L filters match.
                position.PropertyChanged += (sender, e) =>
                {
                    // Only NetProfit can move a position between the profitable and losing
                    // filters. Other property changes are ignored.
                    if (e.PropertyName == nameof(IPositionViewModel.NetProfit))
                    {
                        OnFilterChanged();
                    }
                };
            }
        }

        public string AnalyticScreenId => "CloseFilteredPositions";

        public bool IsBuyTradeSideSelected
        {
            get => _isBuy;
            set => Set(ref _isBuy, value);
        }

        public bool IsSellTradeSideSelected
        {
            get => _isSell;
            set => Set(ref _isSell, value);
        }

        public bool IsNetPnLProfitableSelected
        {
            get => _isProfitable;
            set => Set(ref _isProfitable, value);
        }

        public bool IsNetPnLLosingSelected
        {
            get => _isLosing;
            set => Set(ref _isLosing, value);
        }

        /// <summary>
        /// Reevaluates the filter on every read. A count of 1 gives "Close 1 position", and 0 gives
        /// "Close 0 positions".
        /// </summary>
        public string ClosePositionsCommandText
        {
            get
            {
                int count = Matching().Count();
                return count == 1 ? "Close 1 position" : $"Close {count} positions";
            }
        }

        public IMobileCommand ClosePositionsCommand => _closePositionsCommand;

        /// <summary>
        /// The hook that the symbol-filtering subclass overrides. Here every symbol passes.
        /// </summary>
        protected virtual bool IsSymbolSelected(string symbolName)
        {
            return true;
        }

        /// <summary>
        /// Raises the notices that the text and the command read from Matching.
        /// </summary>
        protected void OnFilterChanged()
        {
            RaisePropertyChanged(nameof(ClosePositionsCommandText));
            _closePositionsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A position must pass all three tests. Zero profit counts as profitable. A Sell at -5
        /// with Sell ticked and Losing unticked does not match.
        /// </summary>
        private IEnumerable<IPositionViewModel> Matching()
        {
            return _positions.Where(p =>
                (p.Side == TradeSide.Buy ? _isBuy : _isSell)
                && (p.NetProfit >= 0 ? _isProfitable : _isLosing)
                && IsSymbolSelected(p.SymbolName));
        }

        /// <summary>
        /// Reacts only to a real change, so setting a flag to its current value raises nothing.
        /// </summary>
        private void Set(ref bool field, bool value)
        {
            if (SetProperty(ref field, value))
            {
                OnFilterChanged();
            }
        }
    }
}

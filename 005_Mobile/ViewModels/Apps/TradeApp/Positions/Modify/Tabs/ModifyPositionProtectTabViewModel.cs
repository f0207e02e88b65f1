/*
 * Edits a position's take profit and stop loss. Both editors work from the entry price, the
 * volume, the balance and the live close-side price. A quote change makes both editors update. Any
 * property change on either editor lights the sticky button. The modify command runs only when the
 * button is lit and neither editor has errors. It then passes both prices and the trailing flag to
 * the apply callback.
 */
using System;
using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// The position's take profit and stop loss; the sticky button lights up once either is
    /// changed and applies the change when both are valid. Their distances follow the quotes.
    /// </summary>
    public sealed class ModifyPositionProtectTabViewModel : ViewModelBase, IModifyPositionProtectTabViewModel, ITitleProvider
    {
        private readonly ModifyPositionProtectionViewModel _takeProfit;
        private readonly ModifyPositionStopLossViewModel _stopLoss;
        private readonly MobileCommand _modifyCommand;
        /// <summary>
        /// Starts unset. OnChanged sets it to Selected, and nothing in this class clears it
        /// afterwards.
        /// </summary>
        private StickyButtonState _stickyButtonState;

        public ModifyPositionProtectTabViewModel(
            ISymbol symbol, TradeSide side, decimal entryPrice, Func<decimal> volume, decimal? takeProfit, decimal? stopLoss,
            ISymbolQuotesViewModel quotes, Func<decimal?> balance, Func<decimal, decimal?> inDepositCurrency, Action<decimal?, decimal?, bool> apply)
        {
            var digits = symbol.GetDigitsInfo();
            // The price a close would use: the bid for a buy and the ask for a sell. It is null
            // while that side has no quote.
            Func<decimal?> current = () => side == TradeSide.Buy ? quotes.Bid?.Price : quotes.Ask?.Price;
            // The first argument is false for the take-profit editor. The stop-loss editor is a
            // separate type.
            _takeProfit = new ModifyPositionProtectionViewModel(false, side, digits, entryPrice, volume, takeProfit, 20m, current, balance, inDepositCurrency);
            _stopLoss = new ModifyPositionStopLossViewModel(side, digits, entryPrice, volume, stopLoss, 20m, current, balance, inDepositCurrency,
                StopLossState.RemoteOrder, GuaranteedStopLossState.Prohibited);
            // Any quote property change makes both editors recompute from the new close-side
            // price.
            quotes.PropertyChanged += (sender, args) =>
            {
                _takeProfit.Update();
                _stopLoss.Update();
            };
            EntryPrice = digits.FormatPrice(entryPrice);
            SymbolInfoViewModel = quotes;
            // The callback receives the take profit, the stop loss and whether the stop loss is
            // trailing.
            _modifyCommand = new MobileCommand(
                () => apply(_takeProfit.PriceToApply, _stopLoss.PriceToApply, _stopLoss.IsTrailingStopLoss),
                () => _stickyButtonState == StickyButtonState.Selected && !_takeProfit.Errors.HasErrors && !_stopLoss.Errors.HasErrors);
            // Subscribed after both editors are built, so only later changes light the button.
            _takeProfit.PropertyChanged += OnChanged;
            _stopLoss.PropertyChanged += OnChanged;
        }

        public string Title => "Protect";

        public IModifyPositionTakeProfitViewModel TakeProfitViewModel => _takeProfit;

        public IModifyPositionStopLossViewModel StopLossViewModel => _stopLoss;

        public string EntryPrice { get; }

        public ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        public StickyButtonState StickyButtonState => _stickyButtonState;

        public IMobileCommand ModifyCommand => _modifyCommand;

        private void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passing the property name lets the view see the new state. CanExecute is then
            // rechecked, because it depends on this state and on the editors' errors.
            SetProperty(ref _stickyButtonState, StickyButtonState.Selected, nameof(StickyButtonState));
            _modifyCommand.RaiseCanExecuteChanged();
        }
    }
}

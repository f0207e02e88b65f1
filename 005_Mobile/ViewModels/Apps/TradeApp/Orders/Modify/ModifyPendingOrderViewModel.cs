/*
 * Builds the edit screen for one pending order from the request the order was placed with, and
 * wires its child controls together. The two protections read the entry price and the size through
 * delegates. A shared handler makes the protections update whenever the price or the size changes.
 * Modify checks every error list, builds a new request from the controls, hands it to the given
 * action, then shows a notice. Cancel is passed in and started without being awaited.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// A pending order's price, size (in lots or units, as the symbol's asset class is set), protections
    /// and expiry, to change or to cancel; the change is refused while a field has an error. The protections
    /// keep their pips from the price when it moves, as on the new order tabs.
    /// </summary>
    public sealed class ModifyPendingOrderViewModel : ViewModelBase, INavigatableViewModel, IViewModelWithValidation
    {
        /// <summary>
        /// Replaced by each Modify, so the description and the next request both start from the
        /// last change.
        /// </summary>
        private NewOrderRequest _order;
        private readonly IDialogService _dialogService;
        private readonly SymbolQuotesFeed _quotesFeed;
        private readonly Action<NewOrderRequest> _modify;
        /// <summary>
        /// Volume of one size step for the symbol. A size of 2 with a unit of 100000 gives a volume
        /// of 200000.
        /// </summary>
        private readonly decimal _sizeUnit;
        /// <summary>
        /// The range used when the order has none of its own.
        /// </summary>
        private decimal _limitRange = 10m;

        public ModifyPendingOrderViewModel(NewOrderRequest order, TradeServices services, SymbolQuotesFeed quotesFeed, Action<NewOrderRequest> modify,
            Func<Task> cancel)
        {
            _order = order;
            _dialogService = services.DialogService;
            _quotesFeed = quotesFeed;
            _modify = modify;
            // An order without a limit range keeps 10.
            _limitRange = order.LimitRange ?? _limitRange;
            ISymbol symbol = order.Symbol;
            var digits = symbol.GetDigitsInfo();
            SymbolQuotesViewModel = quotesFeed.Quotes;
            SizeControlViewModel size = services.CreateSize(symbol, order.Volume);
            _sizeUnit = services.SizeUnit(symbol);
            SizeViewModelWithDescription = size;
            // The delegate gives the market price for a side: the ask for a buy and the bid for a
            // sell. It gives null before any quote has arrived.
            var entry = new EntryPriceViewModel(IsStopOrStopLimitOrder, digits, side => side == Common.Domain.Traders.TradeSide.Buy ? SymbolQuotesViewModel.Ask?.Price : SymbolQuotesViewModel.Bid?.Price);
            entry.SetTradeSide(order.TradeSide);
            entry.Price = order.Price;
            EntryPriceViewModel = entry;
            // Read at call time, so the protections always see the current size and not the
            // order's original volume.
            Func<decimal> volume = () => Volume;
            Func<decimal?> balance = () => services.Balance;
            Func<decimal, decimal?> inDepositCurrency = amount => services.InDepositCurrency(symbol, amount);
            // The protection starts at the pips between the order's take profit and its price. It
            // falls back to 20 when either of them is missing.
            var takeProfit = new ModifyOrderTakeProfitViewModel(digits, Pips(order.TakeProfit, order.Price, digits), () => entry.Price, volume, balance, inDepositCurrency);
            takeProfit.SetTradeSide(order.TradeSide);
            // Switched off when the order has no take profit. The 20 pips default still applies if
            // the user turns it on.
            takeProfit.IsEnabled = order.TakeProfit.HasValue;
            TakeProfitViewModel = takeProfit;
            var stopLoss = new ModifyOrderStopLossViewModel(digits, Pips(order.StopLoss, order.Price, digits), () => entry.Price, volume, balance, inDepositCurrency);
            stopLoss.SetTradeSide(order.TradeSide);
            stopLoss.IsEnabled = order.StopLoss.HasValue;
            stopLoss.IsTrailingStopLoss = order.IsTrailingStopLoss;
            StopLossViewModel = stopLoss;
            // The protections' prices and profits follow the price and the size.
            PropertyChangedEventHandler update = (sender, args) =>
            {
                takeProfit.Update();
                stopLoss.Update();
            };
            entry.PropertyChanged += update;
            size.SizeValuesViewModel.PropertyChanged += update;
            // The distance from the market follows the quotes.
            SymbolQuotesViewModel.PropertyChanged += (sender, args) => entry.SetTradeSide(order.TradeSide);
            // The order's expiry turns the expiry switch on. Without one the switch stays off and
            // tomorrow is shown.
            ExpiryViewModel = new PendingOrderExpiryViewModel(() => services.ToUserTime(DateTime.UtcNow), order.Expiry);
            SymbolDailyStatistics statistics = services.DailyStatisticsRepository.Get(symbol);
            // Uses the pending tab's static formatter, so this screen words the day's change the
            // same way the new order tabs do.
            var changeHighLow = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(PendingOrderTabViewModelBase.ChangeHighLow(statistics));
            // The day's change, high and low follow the quotes, as the prices beside them do.
            statistics.Changed += () => changeHighLow.Value = PendingOrderTabViewModelBase.ChangeHighLow(statistics);
            ChangeHighLowDescriptionViewModel = changeHighLow;
            ModifyCommand = new MobileCommand(Modify);
            // The cancel task is started and not awaited, so the command returns at once.
            CancelCommand = new MobileCommand(() => _ = cancel());
        }

        public string AnalyticScreenId => "ModifyPendingOrder";

        /// <summary>
        /// In an English culture, a Buy Limit order of 1250.5 shows "Buy Limit 1,250.5" followed by
        /// the symbol name. The volume gets group separators and at most two decimals.
        /// </summary>
        public string OrderDescription => $"{_order.TradeSide} {_order.OrderType} {_order.Volume:#,0.##} {_order.Symbol.Name}";

        public bool IsStopOrStopLimitOrder => _order.OrderType == OrderType.Stop || _order.OrderType == OrderType.StopLimit;

        /// <summary>
        /// Only stop limit orders carry a limit range into the request.
        /// </summary>
        public bool HasLimitRange => _order.OrderType == OrderType.StopLimit;

        public decimal LimitRange
        {
            get => _limitRange;
            set
            {
                SetProperty(ref _limitRange, value);
                // Zero or below records an error that makes Modify refuse the change. Any positive
                // value sets the entry to null.
                Errors[nameof(LimitRange)] = value <= 0 ? "Enter a range above zero." : null;
            }
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsNeedToShowProgressBar => false;

        public SymbolQuotesViewModel SymbolQuotesViewModel { get; }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        public Controls.LabelSize.ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public IEntryPriceViewModel EntryPriceViewModel { get; }

        public IModifyOrderTakeProfitViewModel TakeProfitViewModel { get; }

        public IModifyOrderStopLossViewModel StopLossViewModel { get; }

        public IPendingOrderExpiryViewModel ExpiryViewModel { get; }

        public IMobileCommand ModifyCommand { get; }

        public IMobileCommand CancelCommand { get; }

        /// <summary>The volume the size stands for.</summary>
        private decimal Volume => SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value * _sizeUnit;

        private static decimal Pips(decimal? protection, decimal? price, DigitsInfo digits)
        {
            // A protection at 1.1050 and a price at 1.1000, with a pip size of 0.0001, give 50
            // pips. The difference is absolute, so the side does not matter here. The value is 20
            // when either side is missing.
            return protection.HasValue && price.HasValue ? Math.Abs(protection.Value - price.Value) / digits.PipSize : 20m;
        }

        private void Modify()
        {
            // An error on this screen or in any child control leaves the order untouched and shows
            // nothing.
            if (Errors.HasErrors || EntryPriceViewModel.Errors.HasErrors || TakeProfitViewModel.Errors.HasErrors || StopLossViewModel.Errors.HasErrors
                || SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Errors.HasErrors)
            {
                return;
            }

            // The order as changed is the one the screen describes from now on.
            _order = new NewOrderRequest(_order.Symbol, _order.OrderType, _order.TradeSide, Volume,
                EntryPriceViewModel.Price,
                TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.EstimatedPriceViewModel.Value : (decimal?)null,
                StopLossViewModel.IsEnabled ? StopLossViewModel.EstimatedPriceViewModel.Value : (decimal?)null, StopLossViewModel.IsTrailingStopLoss,
                ExpiryViewModel.IsEnabled ? ExpiryViewModel.Date.Date + ExpiryViewModel.Time : (DateTime?)null, _order.Comment,
                HasLimitRange ? LimitRange : (decimal?)null);
            // The action returns nothing, so the notice below follows every call that passes the
            // checks.
            _modify(_order);
            // OrderDescription reads _order, which has just been replaced.
            RaisePropertyChanged(nameof(OrderDescription));
            // The returned task is not awaited.
            _dialogService.ShowMessageBoxAsync(_order.Symbol.Name, $"The {_order.OrderType} order is changed.", "OK", PublicCancellationToken.None);
        }
    }
}

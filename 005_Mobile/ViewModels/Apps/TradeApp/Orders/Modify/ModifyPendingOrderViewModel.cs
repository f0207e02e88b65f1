using System;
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
    /// A pending order's price, size, protections and expiry, to change or to cancel; the change
    /// is refused while a field has an error.
    /// </summary>
    public sealed class ModifyPendingOrderViewModel : ViewModelBase, INavigatableViewModel, IViewModelWithValidation
    {
        private readonly NewOrderRequest _order;
        private readonly IDialogService _dialogService;
        private readonly SymbolQuotesFeed _quotesFeed;
        private readonly Action<NewOrderRequest> _modify;
        private decimal _limitRange = 10m;

        public ModifyPendingOrderViewModel(NewOrderRequest order, Func<DateTime> nowInUserZone, IDialogService dialogService,
            SymbolQuotesFeed quotesFeed, Action<NewOrderRequest> modify, Func<Task> cancel)
        {
            _order = order;
            _dialogService = dialogService;
            _quotesFeed = quotesFeed;
            _modify = modify;
            _limitRange = order.LimitRange ?? _limitRange;
            ISymbol symbol = order.Symbol;
            var digits = symbol.GetDigitsInfo();
            SymbolQuotesViewModel = quotesFeed.Quotes;
            var size = new SizeControlViewModel(
                new SizeValuesViewModel(order.Volume, 1000m, 10000000m, 1000m, "Units", new[] { 1000m, 10000m, 100000m, 1000000m }),
                "Quantity",
                "Units");
            SizeViewModelWithDescription = size;
            var entry = new EntryPriceViewModel(IsStopOrStopLimitOrder, digits, side => side == Common.Domain.Traders.TradeSide.Buy ? SymbolQuotesViewModel.Ask?.Price : SymbolQuotesViewModel.Bid?.Price);
            entry.SetTradeSide(order.TradeSide);
            entry.Price = order.Price;
            EntryPriceViewModel = entry;
            var takeProfit = new ModifyOrderTakeProfitViewModel(digits, Pips(order.TakeProfit, order.Price, digits), () => entry.Price, () => size.SizeValuesViewModel.Value);
            takeProfit.SetTradeSide(order.TradeSide);
            takeProfit.IsEnabled = order.TakeProfit.HasValue;
            TakeProfitViewModel = takeProfit;
            var stopLoss = new ModifyOrderStopLossViewModel(digits, Pips(order.StopLoss, order.Price, digits), () => entry.Price, () => size.SizeValuesViewModel.Value);
            stopLoss.SetTradeSide(order.TradeSide);
            stopLoss.IsEnabled = order.StopLoss.HasValue;
            stopLoss.IsTrailingStopLoss = order.IsTrailingStopLoss;
            StopLossViewModel = stopLoss;
            ExpiryViewModel = new PendingOrderExpiryViewModel(nowInUserZone, order.Expiry);
            var bidAskDescription = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(SymbolQuotesViewModel.BidAskDescription);
            // The line follows the quotes, as the prices beside it do.
            SymbolQuotesViewModel.PropertyChanged += (sender, args) => bidAskDescription.Value = SymbolQuotesViewModel.BidAskDescription;
            ChangeHighLowDescriptionViewModel = bidAskDescription;
            ModifyCommand = new MobileCommand(Modify);
            CancelCommand = new MobileCommand(() => _ = cancel());
        }

        public string AnalyticScreenId => "ModifyPendingOrder";

        public string OrderDescription => $"{_order.TradeSide} {_order.OrderType} {_order.Volume:#,0.##} {_order.Symbol.Name}";

        public bool IsStopOrStopLimitOrder => _order.OrderType == OrderType.Stop || _order.OrderType == OrderType.StopLimit;

        public bool HasLimitRange => _order.OrderType == OrderType.StopLimit;

        public decimal LimitRange
        {
            get => _limitRange;
            set
            {
                SetProperty(ref _limitRange, value);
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

        private static decimal Pips(decimal? protection, decimal? price, DigitsInfo digits)
        {
            return protection.HasValue && price.HasValue ? Math.Abs(protection.Value - price.Value) / digits.PipSize : 20m;
        }

        private void Modify()
        {
            if (Errors.HasErrors || EntryPriceViewModel.Errors.HasErrors || TakeProfitViewModel.Errors.HasErrors || StopLossViewModel.Errors.HasErrors
                || SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Errors.HasErrors)
            {
                return;
            }

            _modify(new NewOrderRequest(_order.Symbol, _order.OrderType, _order.TradeSide, SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value,
                EntryPriceViewModel.Price,
                TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.EstimatedPriceViewModel.Value : (decimal?)null,
                StopLossViewModel.IsEnabled ? StopLossViewModel.EstimatedPriceViewModel.Value : (decimal?)null, StopLossViewModel.IsTrailingStopLoss,
                ExpiryViewModel.IsEnabled ? ExpiryViewModel.Date.Date + ExpiryViewModel.Time : (DateTime?)null, _order.Comment,
                HasLimitRange ? LimitRange : (decimal?)null));
            _dialogService.ShowMessageBoxAsync(_order.Symbol.Name, $"The {_order.OrderType} order is changed.", "OK", PublicCancellationToken.None);
        }
    }
}

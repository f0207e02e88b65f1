using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// What every new order tab has: side, size (in lots or units, as the symbol's asset class is set) with the margin it
    /// takes, take profit and stop loss from the entry price, comment; placing it is refused while the size or a protection
    /// has an error. The order is sent in units.
    /// </summary>
    public abstract class NewOrderTabViewModelBase : ViewModelBase, INewOrderTabViewModel, ITitleProvider
    {
        private readonly Action<NewOrderRequest> _send;
        private readonly TradeServices _services;
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string> _description =
            new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(string.Empty);
        private TradeSide _tradeSide;
        private string _comment;

        protected NewOrderTabViewModelBase(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send,
            TradeServices services)
        {
            Symbol = symbol;
            _tradeSide = tradeSide;
            _send = send;
            _services = services;
            SymbolQuotesViewModel = quotes;
            // Pips as the quotes and the trading service count them.
            DigitsInfo digits = symbol.GetDigitsInfo();
            SizeControlViewModel size = services.CreateSize(symbol, 1000m);
            size.SizeValuesViewModel.PropertyChanged += (sender, args) => OnSizeChanged();
            SizeWithExpectedMarginViewModel = new SizeWithExpectedMarginViewModel(size, services.SizeUnit(symbol),
                (volume, price) => services.Margin(symbol, volume, price), side => EntryPrice);
            quotes.PropertyChanged += (sender, args) => SizeWithExpectedMarginViewModel.Update();
            Func<decimal> orderVolume = () => SizeWithExpectedMarginViewModel.VolumeValue;
            Func<decimal, decimal?> inDepositCurrency = amount => services.InDepositCurrency(symbol, amount);
            TakeProfitViewModel = new SymbolProtectionViewModel(false, digits, 20m, () => EntryPrice, orderVolume, () => services.Balance, inDepositCurrency);
            StopLossViewModel = new SymbolStopLossViewModel(digits, 20m, () => EntryPrice, orderVolume, () => services.Balance, inDepositCurrency);
            PlaceOrderCommand = new MobileCommand(PlaceOrder);
            OnTradeSideChanged();
        }

        public abstract string Title { get; }

        protected abstract OrderType OrderType { get; }

        /// <summary>The price the order would fill at, or null while unknown.</summary>
        protected abstract decimal? EntryPrice { get; }

        protected virtual DateTime? Expiry => null;

        /// <summary>The range (in pips) of a stop limit order or the market range of a market order; null for other orders.</summary>
        protected virtual decimal? LimitRange => null;

        /// <summary>True while a field of the ticket shows an error, so the order is not placed.</summary>
        protected virtual bool HasErrors => TakeProfitViewModel.Errors.HasErrors || StopLossViewModel.Errors.HasErrors
            || SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Errors.HasErrors;

        public ISymbol Symbol { get; }

        public TradeSide TradeSide
        {
            get => _tradeSide;
            set
            {
                if (SetProperty(ref _tradeSide, value))
                {
                    OnTradeSideChanged();
                }
            }
        }

        public bool IsSellEnabled => true;

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public SymbolQuotesViewModel SymbolQuotesViewModel { get; }

        public SizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel { get; }

        public SymbolProtectionViewModel TakeProfitViewModel { get; }

        public SymbolStopLossViewModel StopLossViewModel { get; }

        public IMobileCommand PlaceOrderCommand { get; }

        public IValueViewModel<string> PlaceOrderButtonDescriptionViewModel => _description;

        protected void OnTradeSideChanged()
        {
            SizeWithExpectedMarginViewModel.SetTradeSide(_tradeSide);
            TakeProfitViewModel.SetTradeSide(_tradeSide);
            StopLossViewModel.SetTradeSide(_tradeSide);
            UpdateDescription();
        }

        /// <summary>
        /// The protections' profits and the place button follow the size.
        /// </summary>
        private void OnSizeChanged()
        {
            TakeProfitViewModel.Update();
            StopLossViewModel.Update();
            UpdateDescription();
        }

        /// <summary>
        /// The place button's second line: the side, the size and the symbol.
        /// </summary>
        private void UpdateDescription()
        {
            _description.Value = $"{_tradeSide} {_services.FormatVolume(Symbol, SizeWithExpectedMarginViewModel.VolumeValue)} {Symbol.Name}";
        }

        private void PlaceOrder()
        {
            if (HasErrors)
            {
                return;
            }

            _send(new NewOrderRequest(
                Symbol, OrderType, _tradeSide, SizeWithExpectedMarginViewModel.VolumeValue, EntryPrice,
                TakeProfitViewModel.Price, StopLossViewModel.Price, StopLossViewModel.IsTrailingStopLoss, Expiry, Comment, LimitRange)
            {
                // The protections' prices are estimates; the pips are measured from the price the order fills at.
                TakeProfitPips = TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.PipsValue : null,
                StopLossPips = StopLossViewModel.IsEnabled ? StopLossViewModel.PipsValue : null
            });
        }
    }
}

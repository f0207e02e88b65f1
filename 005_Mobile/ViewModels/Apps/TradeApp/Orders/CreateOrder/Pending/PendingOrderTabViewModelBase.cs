using System;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Converters.Symbols;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// A pending order tab: its price (entry) and expiry besides the common ticket fields; the
    /// protections are measured from the entry price, and its distance from the market follows the quotes.
    /// </summary>
    public abstract class PendingOrderTabViewModelBase : NewOrderTabViewModelBase
    {
        private readonly EntryPriceViewModel _entryPrice;

        protected PendingOrderTabViewModelBase(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send, bool isStop, Func<DateTime> nowInUserZone,
            TradeServices services, SymbolDailyStatistics statistics)
            : base(symbol, tradeSide, quotes, send, services)
        {
            _entryPrice = new EntryPriceViewModel(isStop, symbol.GetDigitsInfo(),
                side => side == TradeSide.Buy ? quotes.Ask?.Price : quotes.Bid?.Price);
            _entryPrice.SetTradeSide(tradeSide);
            _entryPrice.PropertyChanged += (sender, args) => OnTradeSideChanged();
            quotes.PropertyChanged += (sender, args) => _entryPrice.SetTradeSide(TradeSide);
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(TradeSide))
                {
                    _entryPrice.SetTradeSide(TradeSide);
                }
            };
            ExpiryViewModel = new PendingOrderExpiryViewModel(nowInUserZone);
            SymbolSelectorViewModel = new SingleSymbolSelectorViewModel(symbol);
            var changeHighLow = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(ChangeHighLow(statistics));
            // The day's change, high and low follow the quotes, as the prices beside them do.
            statistics.Changed += () => changeHighLow.Value = ChangeHighLow(statistics);
            ChangeHighLowDescriptionViewModel = changeHighLow;
        }

        public Task Initialization => Task.CompletedTask;

        public IEntryPriceViewModel EntryPriceViewModel => _entryPrice;

        public IPendingOrderExpiryViewModel ExpiryViewModel { get; }

        public SingleSymbolSelectorViewModel SymbolSelectorViewModel { get; }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        protected override decimal? EntryPrice => _entryPrice?.Price;

        protected override bool HasErrors => base.HasErrors || _entryPrice.Errors.HasErrors;

        protected override DateTime? Expiry => ((PendingOrderExpiryViewModel)ExpiryViewModel).Expiry;

        /// <summary>
        /// The day's change in pips and percent, high and low, as the symbol's overview shows them.
        /// </summary>
        internal static string ChangeHighLow(SymbolDailyStatistics statistics)
        {
            string change = statistics.PriceDeviationInPips.HasValue
                ? $"{DailyChangePipsConverter.Convert(statistics.PriceDeviationInPips)} ({DailyChangePercentConverter.Convert(statistics.PriceDeviationInPercentage)})"
                : "-";
            return $"{change}  H:{statistics.High ?? "-"}  L:{statistics.Low ?? "-"}";
        }
    }
}

/*
 * Builds the deal ticket tab on the shared new order tab base. Whenever the quotes raise a change,
 * it copies their bid, ask and bid-ask description into its own value holders, then calls
 * OnTradeSideChanged. The order type the base sends comes from the market order switch. The entry
 * price comes from the copied quote on the trade side.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    /// <summary>
    /// The deal ticket: sell and buy at the volume-weighted prices shown; unticking "market order"
    /// sends a limit order at that price instead, so the deal cannot fill worse.
    /// </summary>
    public sealed class ElronexNewDealTicketTabViewModelWrapperViewModel : NewOrderTabViewModelBase, INewMarketOrderTabViewModelBase, IViewModel
    {
        /// <summary>
        /// Bid copy used as the sell price; it is updated only in OnQuotesChanged.
        /// </summary>
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<Quote?> _vwapBid;
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<Quote?> _vwapAsk;
        /// <summary>
        /// True at start, so the ticket opens as a market order.
        /// </summary>
        private bool _isMarketOrder = true;

        public ElronexNewDealTicketTabViewModelWrapperViewModel(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send,
            TradeServices services)
            : base(symbol, tradeSide, quotes, send, services)
        {
            _vwapBid = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<Quote?>(quotes.Bid);
            _vwapAsk = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<Quote?>(quotes.Ask);
            // The copies above hold the quotes as they were at construction; this handler keeps
            // them in step afterward.
            quotes.PropertyChanged += OnQuotesChanged;
            SymbolSelectorViewModel = new SingleSymbolSelectorViewModel(symbol);
            ChangeHighLowDescriptionViewModel = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(quotes.BidAskDescription);
        }

        public override string Title => "Deal ticket";

        /// <summary>
        /// Unticking the switch makes the base send a Limit order at EntryPrice.
        /// </summary>
        protected override OrderType OrderType => _isMarketOrder ? OrderType.Market : OrderType.Limit;

        /// <summary>
        /// A buy uses the ask and a sell uses the bid. The price is null until a quote has arrived.
        /// </summary>
        protected override decimal? EntryPrice => TradeSide == TradeSide.Buy ? _vwapAsk?.Value?.Price : _vwapBid?.Value?.Price;

        public Task Initialization => Task.CompletedTask;

        public SingleSymbolSelectorViewModel SymbolSelectorViewModel { get; }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        public IValueViewModel<Quote?> VwapBidViewModel => _vwapBid;

        public IValueViewModel<Quote?> VwapAskViewModel => _vwapAsk;

        public bool IsMarketOrder
        {
            get => _isMarketOrder;
            set => SetProperty(ref _isMarketOrder, value);
        }

        /// <summary>
        /// Null hides the message. Only the bid is checked, so a missing ask on its own shows
        /// nothing.
        /// </summary>
        public string TabInfoMessage => SymbolQuotesViewModel.Bid.HasValue ? null : "No prices for this symbol yet.";

        private void OnQuotesChanged(object sender, PropertyChangedEventArgs e)
        {
            _vwapBid.Value = SymbolQuotesViewModel.Bid;
            _vwapAsk.Value = SymbolQuotesViewModel.Ask;
            ((Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>)ChangeHighLowDescriptionViewModel).Value = SymbolQuotesViewModel.BidAskDescription;
            // Called last, so whatever the base recomputes for the side reads the prices just
            // copied.
            OnTradeSideChanged();
        }
    }
}

using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class TradingServiceTests
    {
        private readonly Quotes _quotes = new Quotes();
        private readonly ISymbol _symbol = Substitute.For<ISymbol>();

        public TradingServiceTests()
        {
            _symbol.Name.Returns("EURUSD");
        }

        [Fact]
        public void AMarketBuyFillsAtTheAskAndItsStopLossClosesItAtTheBidIntoADeal()
        {
            var trading = new TradingService(_quotes);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);

            Assert.Null(trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, 1.0950m, false, null, null)));
            TradePosition position = Assert.Single(trading.Positions);
            Assert.Equal(1.1002m, position.EntryPrice);

            _quotes.Set("EURUSD", 1.0960m, 1.0962m);
            Assert.Single(trading.Positions);

            _quotes.Set("EURUSD", 1.0949m, 1.0951m);
            Assert.Empty(trading.Positions);
            TradeDeal deal = Assert.Single(trading.Deals);
            Assert.Equal(1.0949m, deal.ClosePrice);
        }

        [Fact]
        public void ABuyLimitWaitsUntilTheAskReachesItsPriceAndAnOrderWithoutVolumeOrPriceIsRefused()
        {
            var trading = new TradingService(_quotes);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);

            Assert.NotNull(trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 0m, null, null, null, false, null, null)));
            Assert.NotNull(trading.Send(new TradeOrder(_symbol, OrderType.Limit, TradeSide.Buy, 1000m, null, null, null, false, null, null)));
            Assert.Null(trading.Send(new TradeOrder(_symbol, OrderType.Limit, TradeSide.Buy, 1000m, 1.0990m, null, null, false, null, null)));
            Assert.Single(trading.Orders);

            _quotes.Set("EURUSD", 1.0991m, 1.0993m);
            Assert.Empty(trading.Positions);

            _quotes.Set("EURUSD", 1.0987m, 1.0989m);
            Assert.Empty(trading.Orders);
            Assert.Equal(1.0989m, Assert.Single(trading.Positions).EntryPrice);
        }

        private sealed class Quotes : ISymbolQuoteSource
        {
            private readonly Dictionary<string, (decimal Bid, decimal Ask)> _prices = new Dictionary<string, (decimal, decimal)>();

            public event Action<string> QuotesChanged;

            public void Set(string symbolName, decimal bid, decimal ask)
            {
                _prices[symbolName] = (bid, ask);
                QuotesChanged?.Invoke(symbolName);
            }

            public bool TryGetQuotes(string symbolName, out Quote bid, out Quote ask)
            {
                bool known = _prices.TryGetValue(symbolName, out var prices);
                bid = new Quote(prices.Bid, default);
                ask = new Quote(prices.Ask, default);
                return known;
            }
        }
    }
}

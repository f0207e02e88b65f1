using System;
using System.Collections.Generic;
using Common.Domain.Account;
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

        [Fact]
        public void TheAccountFiguresFollowTheOpenPositionsPricedInTheDepositCurrency()
        {
            var trading = new TradingService(_quotes);
            var info = new TradingAccountInfo { Leverage = 100 };
            info.SetBalance(5000m, 1);
            info.SetDepositAsset(new Asset(0, "USD", 2));
            var accounts = Substitute.For<ITradingAccountInfoRepository>();
            accounts.IsReady.Returns(true);
            accounts.TradingAccountInfo.Returns(info);
            var figures = new AccountCalculatedInfoProvider(accounts, trading, _quotes);
            Assert.Equal(5000m, figures.Equity);
            Assert.Null(figures.MarginLevel);

            var yen = Substitute.For<ISymbol>();
            yen.Name.Returns("USDJPY");
            yen.QuoteAsset.Returns(new Asset(1, "JPY", 2));
            _symbol.QuoteAsset.Returns(new Asset(2, "USD", 2));
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            _quotes.Set("USDJPY", 150.00m, 150.02m);
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, null, false, null, null));
            trading.Send(new TradeOrder(yen, OrderType.Market, TradeSide.Sell, 1000m, null, null, null, false, null, null));

            var updates = 0;
            figures.Updated += () => updates++;
            _quotes.Set("EURUSD", 1.1102m, 1.1104m);
            _quotes.Set("USDJPY", 124.98m, 125.00m);

            Assert.Equal(2, updates);
            Assert.Equal(210m, figures.GrossProfit);
            Assert.Equal(5210m, figures.Equity);
            Assert.Equal(23m, figures.MarginUsed);
            Assert.Equal(5187m, figures.FreeMargin);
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

/*
 * Checks value rules in the trading domain: which modify action a requested position change
 * selects, reference counting in the subscription factory, and price formatting from digit
 * settings.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions.Modification;
using Xunit;

namespace CommonDomain.Tests
{
    public class TradingValuesTests
    {
        [Fact]
        public void ModifyActionsSplitEveryRequestedChange()
        {
            var actions = new IModifyAction[]
            {
                new NoneModifyAction(), new CloseModifyAction(), new PartialCloseModifyAction(),
                new IncreaseSizeModifyAction(), new ReverseDirectionModifyAction()
            };
            // Lists every action that matches a change from Buy 10 to the given side and volume;
            // each expectation names exactly one, so the actions must not overlap for these
            // inputs.
            string Match(TradeSide side, decimal volume) =>
                string.Join(",", System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(actions, a => a.Matches(TradeSide.Buy, 10, side, volume)), a => a.GetType().Name));

            Assert.Equal(nameof(NoneModifyAction), Match(TradeSide.Buy, 10));
            Assert.Equal(nameof(CloseModifyAction), Match(TradeSide.Buy, 0));
            Assert.Equal(nameof(PartialCloseModifyAction), Match(TradeSide.Buy, 4));
            Assert.Equal(nameof(IncreaseSizeModifyAction), Match(TradeSide.Buy, 15));
            Assert.Equal(nameof(ReverseDirectionModifyAction), Match(TradeSide.Sell, 5));
        }

        [Fact]
        public void SubscriptionsAreSharedAndStopWithTheLastOne()
        {
            var factory = new SubscriptionFactory<string>();
            var events = new List<string>();
            factory.SubscriptionStarted += key => events.Add("start " + key);
            factory.SubscriptionStopped += key => events.Add("stop " + key);

            var first = factory.Subscribe("EURUSD");
            var second = factory.Subscribe("EURUSD");
            first.Dispose();
            // A repeated dispose of the same handle is expected to count once; otherwise the key
            // would already be unsubscribed here.
            first.Dispose();
            Assert.True(factory.IsSubscribed("EURUSD"));
            second.Dispose();

            Assert.False(factory.IsSubscribed("EURUSD"));
            // Two subscribers to one key raise only a single start and a single stop.
            Assert.Equal(new[] { "start EURUSD", "stop EURUSD" }, events);
        }

        [Fact]
        public void QuotesAreWrittenWithTheSymbolDigits()
        {
            // Five digits pad 1.2346 to 1.23460; with 4 pip digits, PointDigits is 5-4=1 and
            // PipSize is 10^-4.
            Assert.Equal("1.23460", new Quote(1.2346m, new DigitsInfo(5, 4)).GetFormattedPrice());
            Assert.Equal(1, new DigitsInfo(5, 4).PointDigits);
            Assert.Equal(0.0001m, new DigitsInfo(5, 4).PipSize);
            // With -1 digits the price is written as given, without padding.
            Assert.Equal("12.5", new DigitsInfo(-1, 0).FormatPrice(12.5m));
            Assert.Equal(SymbolStatusIcon.RealCloseOnly, SymbolState.CloseOnly.ToSymbolStatusIcon());
            Assert.True(SymbolState.MarketBreak.IsSymbolDisabledOrMarketBreak());
        }
    }
}

/*
 * Tests TradingService, with prices driven by the nested Quotes class, whose Set stores a bid and
 * ask and raises QuotesChanged at once. The assertions that follow each Set rely on orders being
 * filled, stops hit and positions priced synchronously by then. Most tests have no current account
 * and use a connection with no running server. The server tests sign a user up on a StandInServer
 * and wait for the account balance, or the stored trading, to arrive. Positions, orders and deals
 * belong to the current account. AccountCalculatedInfoProvider derives equity and margin figures
 * from them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Account;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Copy;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.ValueSources;
using Common.Domain.Watchlist;
using NSubstitute;
using TradingServer;
using Xunit;

namespace CommonDomain.Tests
{
    public class TradingServiceTests
    {
        /// <summary>
        /// The same Quotes instance is shared by the service, by the account figures and by the
        /// test, so a Set here reaches both of them.
        /// </summary>
        private readonly Quotes _quotes = new Quotes();
        private readonly ISymbol _symbol = Substitute.For<ISymbol>();
        private readonly ISymbol _yen = Substitute.For<ISymbol>();
        private readonly IValueSource<ICIdTraderAccount> _currentAccount = Substitute.For<IValueSource<ICIdTraderAccount>>();
        private readonly ICurrentLinkedAccountProvider _accounts = Substitute.For<ICurrentLinkedAccountProvider>();
        /// <summary>
        /// This connection points at port 0 and has a fake connection manager. It is used in the
        /// tests that run no server.
        /// </summary>
        private readonly CopyTradingConnection _noServer = new CopyTradingConnection(new ServerConnection("127.0.0.1", 0), Substitute.For<ICIdMainConnectionManager>());
        private readonly IAllWatchlistSymbolRepository _symbols = Substitute.For<IAllWatchlistSymbolRepository>();

        public TradingServiceTests()
        {
            _symbol.Name.Returns("EURUSD");
            _symbol.QuoteAsset.Returns(new Asset(2, "USD", 5));
            _yen.Name.Returns("USDJPY");
            _yen.QuoteAsset.Returns(new Asset(1, "JPY", 3));
            _accounts.CurrentLinkedAccount.Returns(_currentAccount);
            // By default there is no current account, and the service is expected to trade all the
            // same.
            _currentAccount.Value.Returns((ICIdTraderAccount)null);
        }

        [Fact]
        public void AMarketBuyFillsAtTheAskAndItsStopLossClosesItAtTheBidIntoADeal()
        {
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            // A buy fills at the ask, 1.1002. Its stop of 1.0950 is checked against the bid:
            // 1.0960 leaves the position open, and 1.0949 closes it at that bid, into a deal.
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);

            // The TradeOrder arguments used here are symbol, order type, side, volume, price, a
            // take profit, a stop loss, a trailing flag, two nulls and, for a stop-limit order, a
            // range. Send returns null when the order is accepted.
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
        public void ANettingAccountKeepsOnePositionPerSymbolThatASellReducesAndALargerSellReverses()
        {
            // On a netted account a buy of 2000 followed by a sell of 500 leaves one buy of 1500.
            // A sell of 2000 then closes the 1500 and leaves a sell of 500. These two steps are
            // reported as VolumeDecreased and then Reversed.
            var account = Substitute.For<ICIdTraderAccount>();
            account.AccountType.Returns(AccountType.Netted);
            _currentAccount.Value.Returns(account);
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);

            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 2000m, null, null, null, false, null, null));
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Sell, 500m, null, null, null, false, null, null));
            TradePosition position = Assert.Single(trading.Positions);
            Assert.Equal((TradeSide.Buy, 1500m), (position.TradeSide, position.Volume));

            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Sell, 2000m, null, null, null, false, null, null));
            position = Assert.Single(trading.Positions);
            Assert.Equal((TradeSide.Sell, 500m), (position.TradeSide, position.Volume));
            Assert.Equal(new PositionModifiedType?[] { PositionModifiedType.VolumeDecreased, PositionModifiedType.Reversed },
                trading.Events.Where(e => e.Kind == TradeEventKind.PositionModified).Select(e => e.ModifiedType));
        }

        [Fact]
        public void AFeedOpenedAfterAStopLossClosedAPositionSaysItClosedByStopLoss()
        {
            // The take profit of 1.1100 is never reached. The bid of 1.0949 hits the stop, so the
            // blotter built afterwards must show a close by protection for the stop-loss reason,
            // with the stop of 1.0950.
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, 1.1100m, 1.0950m, false, null, null));
            _quotes.Set("EURUSD", 1.0949m, 1.0951m);

            var closed = Assert.Single(new TradingBlotterItems(trading).Items.OfType<PositionClosedBlotterItem>());
            Assert.Equal(TradeCloseReason.StopLoss, closed.CloseReason);
            Assert.Equal(PositionClosedType.ClosedByProtection, closed.PositionClosedType);
            Assert.Equal(1.0950, closed.StopLoss);
        }

        [Fact]
        public void ABuyLimitWaitsUntilTheAskReachesItsPriceAndAnOrderWithoutVolumeOrPriceIsRefused()
        {
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);

            // A zero volume and a limit order without a price must be refused with a non-null
            // result. Only the limit order at 1.0990 is accepted.
            Assert.NotNull(trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 0m, null, null, null, false, null, null)));
            Assert.NotNull(trading.Send(new TradeOrder(_symbol, OrderType.Limit, TradeSide.Buy, 1000m, null, null, null, false, null, null)));
            Assert.Null(trading.Send(new TradeOrder(_symbol, OrderType.Limit, TradeSide.Buy, 1000m, 1.0990m, null, null, false, null, null)));
            Assert.Single(trading.Orders);

            // An ask of 1.0993 is above the limit of 1.0990, so the order must not fill. An ask of
            // 1.0989 is below it, and the fill is expected at that ask, not at the limit price.
            _quotes.Set("EURUSD", 1.0991m, 1.0993m);
            Assert.Empty(trading.Positions);

            _quotes.Set("EURUSD", 1.0987m, 1.0989m);
            Assert.Empty(trading.Orders);
            Assert.Equal(1.0989m, Assert.Single(trading.Positions).EntryPrice);
        }

        [Fact]
        public void ReverseClosesTheBuyIntoADealAndLeavesASellOfTheSameVolumeReportedAsReversed()
        {
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 2000m, null, null, null, false, null, null));

            Assert.Null(trading.ReversePosition(Assert.Single(trading.Positions).Id));

            TradePosition sell = Assert.Single(trading.Positions);
            Assert.Equal((TradeSide.Sell, 2000m, 1.1000m), (sell.TradeSide, sell.Volume, sell.EntryPrice));
            Assert.Equal(2000m, Assert.Single(trading.Deals).Volume);
            TradeEvent reversed = trading.Events[^1];
            Assert.Equal((PositionModifiedType.Reversed, sell), (reversed.ModifiedType, reversed.Position));
        }

        [Fact]
        public void AStopLimitFillsWithinItsRangeOfTheStopPriceElseWaitsAsALimitOrderAtIt()
        {
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _symbol.Digits.Returns(5);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            // The extra argument 5 is the stop-limit range. The test expects an ask 0.0002 past
            // the stop of 1.1010 to fill, while 0.0007 past the stop of 1.1005 does not fill.
            trading.Send(new TradeOrder(_symbol, OrderType.StopLimit, TradeSide.Buy, 1000m, 1.1010m, null, null, false, null, null, 5m));
            trading.Send(new TradeOrder(_symbol, OrderType.StopLimit, TradeSide.Buy, 1000m, 1.1005m, null, null, false, null, null, 5m));

            // At the ask of 1.1012 the first order fills at 1.1012. The second order must turn
            // into a limit order at its stop price, 1.1005.
            _quotes.Set("EURUSD", 1.1010m, 1.1012m);
            Assert.Equal(1.1012m, Assert.Single(trading.Positions).EntryPrice);
            TradeOrder waiting = Assert.Single(trading.Orders);
            Assert.Equal((OrderType.Limit, 1.1005m), (waiting.OrderType, waiting.Price));

            // When the ask comes back to 1.1005 the waiting limit order fills there, as the second
            // position.
            _quotes.Set("EURUSD", 1.1003m, 1.1005m);
            Assert.Empty(trading.Orders);
            Assert.Equal(1.1005m, trading.Positions[1].EntryPrice);
        }

        [Fact]
        public void ATrailingStopLossFollowsThePriceAtItsDistanceOnlyInThePositionsFavour()
        {
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            // The stop of 1.0980 starts 0.0020 below the opening bid of 1.1000. The true flag
            // marks it as trailing.
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, 1.0980m, true, null, null));

            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            // A bid of 1.1030 moves the stop up to 1.1030 − 0.0020 = 1.1010.
            _quotes.Set("EURUSD", 1.1030m, 1.1032m);
            Assert.Equal(1.1010m, Assert.Single(trading.Positions).StopLoss);

            // A falling bid of 1.1015 must not move the stop back. A bid of 1.1009 then goes below
            // 1.1010 and closes the position.
            _quotes.Set("EURUSD", 1.1015m, 1.1017m);
            Assert.Equal(1.1010m, Assert.Single(trading.Positions).StopLoss);
            _quotes.Set("EURUSD", 1.1009m, 1.1011m);
            Assert.Empty(trading.Positions);
        }

        [Fact]
        public void AUsdJpyDealKeepsItsProfitOrLossInTheAccountsDepositCurrency()
        {
            // A USD account buys 1000 USDJPY at the ask of 150.02.
            _currentAccount.Value.Returns(new CIdTraderAccount { CtidTraderAccountId = 1, DepositCurrency = "USD" });
            _symbol.Name.Returns("USDJPY");
            _symbol.QuoteAsset.Returns(new Asset(1, "JPY", 3));
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("USDJPY", 150.00m, 150.02m);
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, null, false, null, null));

            // Closing at the bid of 148.02 loses 2.00 × 1000 = 2000 yen. At about 148 yen to the
            // dollar that is −13.51 USD.
            _quotes.Set("USDJPY", 148.02m, 148.04m);
            trading.ClosePosition(Assert.Single(trading.Positions).Id);

            Assert.Equal(-13.51m, Assert.Single(trading.Deals).NetProfit);
        }

        [Fact]
        public void AUsdJpyDealOnAEuroAccountIsConvertedThroughDollarsAsNoSymbolPairsYenAndEuros()
        {
            // The EUR account has no direct yen rate. USDJPY's base asset is USD, which gives a
            // way through dollars and then through EURUSD.
            _currentAccount.Value.Returns(new CIdTraderAccount { CtidTraderAccountId = 1, DepositCurrency = "EUR" });
            _yen.BaseAsset.Returns(new Asset(2, "USD", 5));
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            _quotes.Set("EURUSD", 1.0800m, 1.0802m);
            _quotes.Set("USDJPY", 150.00m, 150.02m);
            trading.Send(new TradeOrder(_yen, OrderType.Market, TradeSide.Buy, 4000m, null, null, null, false, null, null));

            _quotes.Set("USDJPY", 149.70m, 149.72m);
            trading.ClosePosition(Assert.Single(trading.Positions).Id);

            // -1,280 yen at 149.72 yen a dollar and 1.0802 dollars a euro.
            Assert.Equal(-7.91m, Assert.Single(trading.Deals).NetProfit);
        }

        [Fact]
        public void EachAccountKeepsItsOwnTradingAndTheCurrentAccountsIsGiven()
        {
            // Two accounts take turns as the current account; each keeps its own positions, orders
            // and deals, and the service only shows the current account's.
            var demo = new CIdTraderAccount { CtidTraderAccountId = 1 };
            var live = new CIdTraderAccount { CtidTraderAccountId = 2, IsLive = true };
            _currentAccount.Value.Returns(demo);
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            var changes = 0;
            trading.Changed += () => changes++;
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, 1.0950m, false, null, null));
            trading.Send(new TradeOrder(_symbol, OrderType.Limit, TradeSide.Buy, 1000m, 1.0990m, null, null, false, null, null));

            _currentAccount.Value.Returns(live);
            _currentAccount.Invalidated += Raise.Event<Action>();
            // Before the switch, the Changed handler is expected to have run three times in all,
            // counting the two orders and the switch of account.
            Assert.Equal(3, changes);
            Assert.Empty(trading.Positions);
            Assert.Empty(trading.Orders);
            // The live account sells 2000 at the bid of 1.1000, and this sell must not touch the
            // demo account's book.
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Sell, 2000m, null, null, null, false, null, null));

            // The demo account's stop loss and limit order work while the live one is current.
            _quotes.Set("EURUSD", 1.0949m, 1.0951m);
            // The live sell stays open and the live account has no deals, while the demo account's
            // stop and limit order are handled in the background.
            Assert.Equal(TradeSide.Sell, Assert.Single(trading.Positions).TradeSide);
            Assert.Empty(trading.Deals);

            _currentAccount.Value.Returns(demo);
            _currentAccount.Invalidated += Raise.Event<Action>();
            // Back on the demo account, the stop is expected to have closed the buy at the bid of
            // 1.0949. The limit order filled at the ask of 1.0951 and is now the only position.
            Assert.Equal(1.0951m, Assert.Single(trading.Positions).EntryPrice);
            Assert.Empty(trading.Orders);
            Assert.Equal(1.0949m, Assert.Single(trading.Deals).ClosePrice);
        }

        [Fact]
        public async Task ClosingAPositionBooksItsProfitOrLossInTheAccountsBalanceOnTheServer()
        {
            // The account's balance is booked on the server, so each step waits with Until for the
            // account object to change.
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            (CopyTradingConnection user, long accountId) = await SignUpWithAccount(connection, "deals@example.com");
            var account = new CIdTraderAccount { CtidTraderAccountId = accountId, DepositCurrency = "USD", Balance = 5000m };
            _currentAccount.Value.Returns(account);
            var trading = new TradingService(_quotes, _accounts, user, new SymbolRepository(user));

            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            // Buying 10000 at 1.1002 and closing at the bid of 1.1052 gains 0.0050 × 10000 = 50,
            // which makes 5050.
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 10000m, null, null, null, false, null, null));
            _quotes.Set("EURUSD", 1.1052m, 1.1054m);
            trading.ClosePosition(Assert.Single(trading.Positions).Id);
            await Until(() => account.Balance == 5050m);

            // The sell of 10000 fills at the bid of 1.1052. Closing at the ask of 1.1074 loses
            // 0.0022 × 10000 = 22, which makes 5028.
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Sell, 10000m, null, null, null, false, null, null));
            _quotes.Set("EURUSD", 1.1072m, 1.1074m);
            trading.ClosePosition(Assert.Single(trading.Positions).Id);
            await Until(() => account.Balance == 5028m);
            // The server's own list of accounts must hold the same balance as the local account
            // object.
            JsonElement listed = (await user.SendAsync("GetAccounts", null, null)).Response;
            Assert.Equal(5028m, listed.GetProperty("accounts")[0].GetProperty("balance").GetDecimal());
        }

        [Fact]
        public void TheAccountFiguresFollowTheOpenPositionsPricedInTheDepositCurrency()
        {
            // With no positions the equity is the balance of 5000 and no margin level is given.
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            AccountCalculatedInfoProvider figures = Figures(trading);
            Assert.Equal(5000m, figures.Equity);
            Assert.Null(figures.MarginLevel);

            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            _quotes.Set("USDJPY", 150.00m, 150.02m);
            // The EURUSD buy fills at 1.1002 and the USDJPY sell fills at the bid of 150.00.
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, null, false, null, null));
            trading.Send(new TradeOrder(_yen, OrderType.Market, TradeSide.Sell, 1000m, null, null, null, false, null, null));

            var updates = 0;
            figures.Updated += () => updates++;
            // Each quote change must raise Updated once, two in all. The EURUSD buy then makes
            // (1.1102 − 1.1002) × 1000 = 10 USD. The USDJPY sell makes (150.00 − 125.00) × 1000 =
            // 25000 yen, which is 200 USD at 125.
            _quotes.Set("EURUSD", 1.1102m, 1.1104m);
            _quotes.Set("USDJPY", 124.98m, 125.00m);

            // The gross profit is 10 + 200 = 210, so the equity is 5000 + 210 = 5210. The free
            // margin is that equity minus the margin used, 5210 − 23 = 5187.
            Assert.Equal(2, updates);
            Assert.Equal(210m, figures.GrossProfit);
            Assert.Equal(5210m, figures.Equity);
            Assert.Equal(23m, figures.MarginUsed);
            Assert.Equal(5187m, figures.FreeMargin);
        }

        [Fact]
        public void AnOpenPositionsProfitIsInTheDepositCurrencyAndThePositionsAddUpToTheAccountsGrossProfit()
        {
            _currentAccount.Value.Returns(new CIdTraderAccount { CtidTraderAccountId = 1, DepositCurrency = "USD" });
            var trading = new TradingService(_quotes, _accounts, _noServer, _symbols);
            AccountCalculatedInfoProvider figures = Figures(trading);
            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            _quotes.Set("USDJPY", 150.00m, 150.02m);
            trading.Send(new TradeOrder(_symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, null, false, null, null));
            trading.Send(new TradeOrder(_yen, OrderType.Market, TradeSide.Buy, 4000m, null, null, null, false, null, null));

            // The EURUSD buy at 1.1002 against a bid of 1.1052 makes 0.0050 × 1000 = 5 USD. The
            // USDJPY buy of 4000 at 150.02 against a bid of 149.70 makes the loss given below.
            _quotes.Set("EURUSD", 1.1052m, 1.1054m);
            _quotes.Set("USDJPY", 149.70m, 149.72m);

            // -1,280 yen at 149.72 yen a dollar.
            Assert.Equal(-8.55m, trading.Profit(trading.Positions.Single(p => p.Symbol == _yen)));
            Assert.Equal(5m, trading.Profit(trading.Positions.Single(p => p.Symbol == _symbol)));
            // Profit returns a nullable value. Every position here is priced, so Value is read
            // directly, and the sum of the positions must equal the account's gross profit.
            Assert.Equal(figures.GrossProfit, trading.Positions.Sum(p => trading.Profit(p).Value));
        }

        [Fact]
        public async Task TheAccountsPositionsPendingOrdersAndDealsAreThereWhenTheServiceStartsAgainAgainstTheSameServer()
        {
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            (CopyTradingConnection user, long accountId) = await SignUpWithAccount(connection, "book@example.com");
            _currentAccount.Value.Returns(new CIdTraderAccount { CtidTraderAccountId = accountId, DepositCurrency = "USD" });
            var symbols = new SymbolRepository(user);
            // The symbol comes from the server's repository, because the trading is stored on the
            // server and has to be rebuilt in a second service.
            ISymbol eurusd = (await symbols.TryGetSymbolsAsync(null)).Single(s => s.Name == "EURUSD");
            var trading = new TradingService(_quotes, _accounts, user, symbols);
            // FirstUse waits until the service has taken in the server's stored trading; only then
            // are the orders placed, on top of whatever is already stored.
            await FirstUse(trading);

            _quotes.Set("EURUSD", 1.1000m, 1.1002m);
            trading.Send(new TradeOrder(eurusd, OrderType.Market, TradeSide.Buy, 2000m, null, null, 1.0950m, false, null, null));
            trading.Send(new TradeOrder(eurusd, OrderType.Limit, TradeSide.Buy, 1000m, 1.0900m, null, null, false, null, null));
            // Closing 500 of the 2000 leaves a position of 1500 and makes one deal of 500.
            trading.ClosePosition(trading.Positions.Single().Id, 500m);

            // A second service on the same connection and account must rebuild the position, with
            // its entry and stop, and the limit order. The deal must point back to the position's
            // id.
            var restarted = new TradingService(_quotes, _accounts, user, symbols);
            await FirstUse(restarted);
            TradePosition position = Assert.Single(restarted.Positions);
            Assert.Equal((1500m, 1.1002m, 1.0950m), (position.Volume, position.EntryPrice, position.StopLoss));
            Assert.Equal(1.0900m, Assert.Single(restarted.Orders).Price);
            Assert.Equal((500m, position.Id), (Assert.Single(restarted.Deals).Volume, restarted.Deals[0].PositionId));
        }

        /// <summary>
        /// The calculated figures over the trading of an account of 5,000 USD at 1:100.
        /// </summary>
        private AccountCalculatedInfoProvider Figures(TradingService trading)
        {
            var info = new TradingAccountInfo { Leverage = 100 };
            info.SetBalance(5000m, 1);
            info.SetDepositAsset(new Asset(0, "USD", 2));
            // The repository fake reports itself ready and gives back this one account info.
            var accounts = Substitute.For<ITradingAccountInfoRepository>();
            accounts.IsReady.Returns(true);
            accounts.TradingAccountInfo.Returns(info);
            return new AccountCalculatedInfoProvider(accounts, trading, _quotes);
        }

        /// <summary>
        /// Signs a new user up on the server and makes a demo account of 5,000 USD for him; his connection and the account's id.
        /// </summary>
        private static async Task<(CopyTradingConnection User, long AccountId)> SignUpWithAccount(ServerConnection connection, string email)
        {
            var signIn = new CIdMainConnectionManager(connection);
            await signIn.SignUp(email, "Secret123!", false);
            var user = new CopyTradingConnection(connection, signIn);
            // The request goes through the user's CopyTradingConnection and carries no authToken
            // in the payload.
            JsonElement created = (await user.SendAsync("CreateAccount", new { isLive = false, depositCurrency = "USD", leverage = 100, balance = 5000m }, null)).Response;
            return (user, created.GetProperty("ctidTraderAccountId").GetInt64());
        }

        /// <summary>
        /// Uses the current account's trading for the first time and waits until the service took what the server kept of it.
        /// </summary>
        private static async Task FirstUse(TradingService trading)
        {
            // The handler is attached before Positions is read. The first read must find nothing
            // loaded yet, and the Changed that follows shows the stored trading has arrived.
            var loaded = false;
            trading.Changed += () => loaded = true;
            Assert.Empty(trading.Positions);
            await Until(() => loaded);
        }

        /// <summary>
        /// Polls every 50 ms and fails the test if the condition is still false after 10 seconds.
        /// </summary>
        private static async Task Until(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10), "The account did not change in time");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// Keeps one bid and ask per symbol name. Set replaces the pair and raises QuotesChanged
        /// before it returns, which is why the assertions can follow a Set directly.
        /// </summary>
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
                // For a symbol with no prices, both quotes are built from the default pair, with
                // prices of 0, and the method returns false.
                bool known = _prices.TryGetValue(symbolName, out var prices);
                bid = new Quote(prices.Bid, default);
                ask = new Quote(prices.Ask, default);
                return known;
            }
        }
    }
}

/*
 * Tests the follower funds services with NSubstitute fakes. FollowerFundsManagementService has to
 * decide whether a withdrawal reaches the equity stop-loss floor, and if it does, clear the floor
 * before sending the withdrawal. The maximum floor is derived from the follower's equity and
 * currency digits. The minimum floor is 50 exchanged into the account currency once every source
 * is ready, and its objects are disposed with it.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Assets;
using Common.Domain.Copy.Assets;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class FundsTests
    {
        private readonly IFollower _follower = Substitute.For<IFollower>();
        private readonly IFollowerEquityProvider _equityProvider = Substitute.For<IFollowerEquityProvider>();
        private readonly IFollowerFundsManagementRequestService _requests = Substitute.For<IFollowerFundsManagementRequestService>();
        private readonly ISetEquityStopLossService _setEquityStopLoss = Substitute.For<ISetEquityStopLossService>();
        private readonly IPublicCancellationToken _token = PublicCancellationToken.None;

        /// <summary>
        /// Every call sets the same shared fakes: the equity, the floor threshold and readiness for
        /// both request services. Each test then drives the service that is returned.
        /// </summary>
        private FollowerFundsManagementService Service(decimal? equity, decimal? floor)
        {
            _equityProvider.GetFollowerEquityAsync(_follower, _token).Returns(equity);
            _follower.EquityStopLossThreshold.Returns(floor);
            _requests.IsReady.Returns(true);
            _setEquityStopLoss.IsReady.Returns(true);
            return new FollowerFundsManagementService(_requests, _setEquityStopLoss, _equityProvider);
        }

        /// <summary>
        /// Each row gives equity, floor, amount and the expected answer. 1000 − 200 = 800 reaches
        /// the floor of 800, but 1000 − 100 = 900 stays above it. With no floor, or with unknown
        /// equity, no deactivation is required.
        /// </summary>
        [Theory]
        [InlineData(1000, 800, 200, true)]
        [InlineData(1000, 800, 100, false)]
        [InlineData(1000, null, 900, false)]
        [InlineData(null, 800, 900, false)]
        public async Task FloorMustBeSwitchedOffWhenAWithdrawalReachesIt(int? equity, int? floor, int amount, bool expected)
        {
            var service = Service(equity, floor);
            Assert.True(service.IsReady);
            Assert.Equal(expected, await service.CalculateEquityStopLossDeactivationRequiredAsync(_follower, amount, _token));
        }

        [Fact]
        public async Task WithdrawalBelowTheFloorClearsTheFloorFirst()
        {
            // Withdrawing 500 from 1000 leaves 500, below the floor of 800. The floor must
            // therefore be set to null before the remove request is sent.
            var service = Service(1000, 800);
            _requests.SendRemoveFundsRequestAsync(_follower, 500, _token).Returns(new WithdrawInvestmentResult());

            Assert.True((await service.RemoveFundsAsync(_follower, 500, _token)).Succeed);
            Received.InOrder(() =>
            {
                _ = _setEquityStopLoss.SetAsync(null, _follower, _token);
                _ = _requests.SendRemoveFundsRequestAsync(_follower, 500, _token);
            });

            // 100 leaves 900, above the floor, so SetAsync must still have been called only once,
            // by the previous withdrawal.
            await service.RemoveFundsAsync(_follower, 100, _token);
            _ = _setEquityStopLoss.Received(1).SetAsync(null, _follower, _token);
        }

        [Fact]
        public void MaxFloorIsEquityMinusTheSmallestCurrencyStep()
        {
            var provider = Substitute.For<IRepositoryItemProvider<IFollower>>();
            provider.Item.Returns(_follower);
            var equity = Substitute.For<IFollowerEquityValueSource>();
            equity.Value.Returns(1000m);
            var equityFactory = Substitute.For<IFollowerEquityValueSourceFactory>();
            equityFactory.Create(_follower).Returns(equity);
            var digits = Substitute.For<IFollowerCurrencyDigitsValueSource>();
            digits.Value.Returns(2);
            var digitsFactory = Substitute.For<IFactory<IFollower, IFollowerCurrencyDigitsValueSource>>();
            digitsFactory.Create(_follower).Returns(digits);

            // With 2 currency digits the smallest step is 0.01, so an equity of 1000 gives a
            // maximum floor of 999.99.
            var source = new MaxEquityStopLossValueSource(provider, equityFactory, digitsFactory);
            Assert.Equal(999.99m, source.Value);

            var invalidated = 0;
            source.Invalidated += () => invalidated++;
            // When the equity becomes unknown, the source must pass on exactly one Invalidated and
            // report null.
            equity.Value.Returns((decimal?)null);
            equity.Invalidated += Raise.Event<Action>();
            Assert.Equal(1, invalidated);
            Assert.Null(source.Value);
        }

        [Fact]
        public void MinFloorIsFiftyDollarsInTheAccountCurrencyOnceARateIsKnown()
        {
            var usd = Substitute.For<IUsdAssetProvider>();
            var accountAsset = Substitute.For<ICurrentAccountAssetProvider>();
            var exchanger = Substitute.For<IDeferExchanger>();
            exchanger.ChangedEvent.Returns(new Event<IDeferExchangerChangedListener>());
            // The fake exchanger turns 50 into 45 and stands for the rate into the account
            // currency.
            exchanger.Exchange(50m).Returns(45m);
            var exchangers = Substitute.For<IDeferExchangerFactory>();
            exchangers.CreateExchanger(Arg.Any<IAsset>(), Arg.Any<IAsset>(), Arg.Any<ITradingAccountInfo>()).Returns(exchanger);

            var source = new MinEquityStopLossValueSource(exchangers, usd, Substitute.For<ITradingAccountInfo>(), accountAsset);
            // Before the USD and account assets are ready the value is null. It stays null after
            // they are ready until the exchanger reports that it can exchange.
            Assert.Null(source.Value);

            usd.IsReady.Returns(true);
            accountAsset.IsReady.Returns(true);
            accountAsset.Ready += Raise.Event<Action>();
            Assert.Null(source.Value);

            exchanger.CanExchange.Returns(true);
            // The test calls the listener method directly to report the exchanger change. At that
            // point CanExchange is true, so the value becomes 45.
            source.OnDeferExchangerChanged(exchanger);
            Assert.Equal(45m, source.Value);

            // Disposing must dispose the exchanger that the source created and the account asset
            // provider once each.
            source.Dispose();
            exchanger.Received(1).Dispose();
            accountAsset.Received(1).Dispose();
        }
    }
}

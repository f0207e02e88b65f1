/*
 * Tests the copy-trading rules and services against NSubstitute fakes. The constructor sets up a
 * follower whose strategy and selected account agree on every point that the restart validator
 * checks. Each test changes some of the shared fakes and then builds a validator, rule, service or
 * performance object over them. The validator tests also check what happens when a value source
 * raises Invalidated on a validator that already exists. The last two tests cover
 * CopyingManagementService events and the return figures that FollowerPerformance derives from
 * equity points.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.Followers.Performance;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Trading;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class CopyingTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test starts from the
        /// baseline that the constructor sets on these fakes.
        /// </summary>
        private readonly IStrategyProvider _strategy = Substitute.For<IStrategyProvider>();
        private readonly IFollower _follower = Substitute.For<IFollower>();
        private readonly ICIdTraderAccount _account = Substitute.For<ICIdTraderAccount>();
        private readonly ISelectedAccountProvider _selected = Substitute.For<ISelectedAccountProvider>();
        private readonly ISelectedAccountPlantStatusValueSource _plantStatus = Substitute.For<ISelectedAccountPlantStatusValueSource>();
        private readonly IRestartCopyingAllowedByCollateralFlagCalculator _collateral = Substitute.For<IRestartCopyingAllowedByCollateralFlagCalculator>();

        /// <summary>
        /// Both sides are live, both use leverage 100 and the same broker name, and the account is
        /// hedged. The plant status is Member and the collateral check allows the restart, so the
        /// first assertion of the first test expects the restart to be allowed.
        /// </summary>
        public CopyingTests()
        {
            _strategy.IsStarted.Returns(true);
            _strategy.IsFree.Returns(true);
            _strategy.IsLive.Returns(true);
            _strategy.Leverage.Returns(100);
            _strategy.BrokerName.Returns("Broker");
            _follower.StrategyProvider.Returns(_strategy);
            _account.IsLive.Returns(true);
            _account.Leverage.Returns(100);
            _account.BrokerName.Returns("Broker");
            _account.AccountType.Returns(AccountType.Hedged);
            _selected.SelectedAccount.Returns(_account);
            _plantStatus.Value.Returns(PlantStatus.Member);
            // The stub answers only for _follower, so the validator must pass the same follower
            // object to the collateral calculator.
            _collateral.CanRestartCopy(_follower).Returns(true);
        }

        /// <summary>
        /// The plant-status factory gives back the shared _plantStatus fake for _selected. That is
        /// why changing _plantStatus.Value, or raising its Invalidated event, reaches the rule
        /// inside the validator.
        /// </summary>
        private CanRestartCopyValidator Validator()
        {
            var plantStatusFactory = Substitute.For<IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource>>();
            plantStatusFactory.Create(_selected).Returns(_plantStatus);
            return new CanRestartCopyValidator(_follower, new RestartCopyingRulesFactory(_collateral), _selected, plantStatusFactory);
        }

        [Fact]
        public void RestartIsAllowedWhenOnlyWarningsAreViolated()
        {
            Assert.True(Validator().CanStartCopy);

            // The only difference is leverage 50 on the account against 100 on the strategy.
            // Exactly one rule is expected to be violated, with a Warning result, and a warning
            // alone must not block the restart.
            _account.Leverage.Returns(50);
            var validator = Validator();
            Assert.True(validator.CanStartCopy);
            Assert.Equal(RuleResult.Warning, Assert.Single(validator.ViolatedRules).Result);
        }

        [Fact]
        public void ErrorsAndUnknownsForbidTheRestartAndChangesRevalidate()
        {
            var validator = Validator();
            var updates = 0;
            validator.Updated += () => updates++;

            // The same validator is kept here. Raising Invalidated must make it re-evaluate,
            // report the unknown-member rule, refuse the restart and raise Updated at least once.
            _plantStatus.Value.Returns(PlantStatus.Unknown);
            _plantStatus.Invalidated += Raise.Event<Action>();
            Assert.False(validator.CanStartCopy);
            Assert.Contains(validator.ViolatedRules, r => r.RuleKind == StartCopyRuleKind.UnknownMemberBrokersCantCopyStrategies);
            Assert.True(updates > 0);

            // Four changes are made together: the plant status is Member again, the collateral
            // check refuses, and the account is a netted demo account. The assertion below expects
            // exactly three violated rules, in the order listed.
            _plantStatus.Value.Returns(PlantStatus.Member);
            _collateral.CanRestartCopy(_follower).Returns(false);
            _account.IsLive.Returns(false);
            _account.AccountType.Returns(AccountType.Netted);
            validator = Validator();
            Assert.False(validator.CanStartCopy);
            Assert.Equal(new[] { StartCopyRuleKind.NettedOrSpreadBettingAccountsAreNotAllowed, StartCopyRuleKind.CopyLiveStrategyOnDemoAccountIsForbidden,
                StartCopyRuleKind.RestartFollowerWithCollateralOverIsForbidden }, validator.ViolatedRules.Select(r => r.RuleKind));

            // With no selected account, every rule that needs the account is expected to give
            // Unknown. The collateral rule is left out because its answer comes from the
            // collateral fake for the follower, not from the account.
            _selected.SelectedAccount.Returns((ICIdTraderAccount)null);
            Assert.All(Validator().ViolatedRules.Where(r => r.RuleKind != StartCopyRuleKind.RestartFollowerWithCollateralOverIsForbidden),
                r => Assert.Equal(RuleResult.Unknown, r.Result));
        }

        [Fact]
        public void StrategyIsNotCopiedYetRuleFollowsTheAlreadyCopiedValue()
        {
            // The rule maps the nullable already-copied value straight to its result: null gives
            // Unknown, true gives Error and false gives Valid. The same rule instance is read
            // after each change of the value.
            var copied = Substitute.For<IStrategyAlreadyCopiedValueSource>();
            var factory = Substitute.For<IStrategyAlreadyCopiedValueSourceFactory>();
            factory.Create(_strategy, _selected).Returns(copied);
            var rule = new StrategyIsNotCopiedYetRule(_strategy, _selected, factory);

            copied.Value.Returns((bool?)null);
            Assert.Equal(RuleResult.Unknown, rule.Result);
            copied.Value.Returns(true);
            Assert.Equal(RuleResult.Error, rule.Result);
            copied.Value.Returns(false);
            Assert.Equal(RuleResult.Valid, rule.Result);
        }

        [Fact]
        public async Task CopyingManagementServiceRaisesEventsOnlyOnSuccess()
        {
            // The request service is a fake that reports ready, but the event source is real. The
            // handlers below therefore see exactly what CopyingManagementService raises.
            var requests = Substitute.For<ICopyingManagementRequestService>();
            requests.IsReady.Returns(true);
            var events = new CopyingManagementEventSource();
            var service = new CopyingManagementService(requests, events);
            long started = 0;
            decimal startedDeposit = 0;
            var stopped = 0;
            events.CopyingStarted += (id, deposit) => { started = id; startedDeposit = deposit; };
            events.CopyingStopped += _ => stopped++;
            var token = PublicCancellationToken.None;

            // The service takes deposit, 100, account, in that order, and must pass them on as
            // account, deposit, 100. The started id 42 comes from the result, and the deposit 500
            // comes from the call.
            requests.SendStartCopyingAsync(_strategy, _account, 500, 100, token).Returns(new StartCopyingResult(42));
            Assert.True((await service.StartCopyingAsync(_strategy, 500, 100, _account, token)).Succeed);
            Assert.Equal(42, started);
            Assert.Equal(500, startedDeposit);

            // A result that carries an Error must make Succeed false and raise no CopyingStarted.
            // The started id therefore stays at 42 from the previous call.
            requests.SendStartCopyingAsync(_strategy, _account, 1, 0, token).Returns(new StartCopyingResult(new Error("FAILED")));
            Assert.False((await service.StartCopyingAsync(_strategy, 1, 0, _account, token)).Succeed);
            Assert.Equal(42, started);

            // A stop request that returns false must not raise CopyingStopped.
            requests.SendStopCopyingAsync(_follower, token).Returns(false);
            Assert.False(await service.StopCopyingAsync(_follower, token));
            Assert.Equal(0, stopped);
        }

        [Fact]
        public void FollowerRoiChainsTheGrowthBetweenMovesOfMoney()
        {
            // Reading of the expected numbers: the first period runs from the 1000 transferred in
            // up to equity 1100, which is +10%. The second runs from 1100 plus the 1100
            // transferred, that is 2200, up to 2420, which is another +10%. Chaining gives 1.1 ×
            // 1.1 = 1.21, so the ROI is 21% and the rate is 0.21.
            var start = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var points = new[]
            {
                new FollowerEquityPoint { DateTime = start, Equity = 0, Transfer = 1000 },
                new FollowerEquityPoint { DateTime = start.AddMinutes(1), Equity = 1100, Transfer = 1100 },
                new FollowerEquityPoint { DateTime = start.AddMinutes(2), Equity = 2420, Transfer = 0 }
            };

            // The deal's NetPL of 320 equals the final equity 2420 minus the 2100 transferred in.
            // The Balance is expected to be the last point's equity.
            var performance = new FollowerPerformance(points, new[] { new StrategyProviderDeal { NetPL = 320 } });

            Assert.Equal(0.21m, performance.AllTimeTwroiRate);
            Assert.Equal(new[] { 0d, 10d, 21d }, performance.Rois.Select(r => r.RoiValueInPercent));
            Assert.Equal(2420, performance.Balance);
        }
    }
}

/*
 * Builds a CopyRulesViewModel over a real StartCopyingRulesValidator, fed by substitutes for the
 * strategy, the selected account, the plant status and the already-copied flag. The baseline
 * passes every rule: a started strategy and an account with the same leverage and broker, a hedged
 * account, plant status Member, and a strategy not yet copied. The test then changes one input at
 * a time. After each change Rules() builds a new view model, so every check sees the current
 * substitute values.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class StartCopyingRulesTests
    {
        private readonly IStrategyProvider _strategy = Substitute.For<IStrategyProvider>();
        /// <summary>
        /// The selected account in every case, named as the demo side of the demo and live rules.
        /// </summary>
        private readonly ICIdTraderAccount _demoAccount = Substitute.For<ICIdTraderAccount>();
        private readonly ISelectedAccountProvider _selected = Substitute.For<ISelectedAccountProvider>();
        private readonly IStrategyAlreadyCopiedValueSource _alreadyCopied = Substitute.For<IStrategyAlreadyCopiedValueSource>();

        public StartCopyingRulesTests()
        {
            _strategy.IsStarted.Returns(true);
            _strategy.Leverage.Returns(100);
            _strategy.BrokerName.Returns("Elronex");
            _demoAccount.Leverage.Returns(100);
            _demoAccount.BrokerName.Returns("Elronex");
            _demoAccount.AccountType.Returns(AccountType.Hedged);
            _selected.SelectedAccount.Returns(_demoAccount);
            _alreadyCopied.Value.Returns(false);
        }

        /// <summary>
        /// Each call creates new factories wired to the shared substitutes, so the validator always
        /// reads their current values.
        /// </summary>
        private CopyRulesViewModel Rules()
        {
            var plantStatus = Substitute.For<ISelectedAccountPlantStatusValueSource>();
            // Plant status Member, so the plant status rule never blocks here.
            plantStatus.Value.Returns(PlantStatus.Member);
            var plantStatusFactory = Substitute.For<IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource>>();
            plantStatusFactory.Create(_selected).Returns(plantStatus);
            var alreadyCopiedFactory = Substitute.For<IStrategyAlreadyCopiedValueSourceFactory>();
            alreadyCopiedFactory.Create(_strategy, _selected).Returns(_alreadyCopied);
            return new CopyRulesViewModel(new StartCopyingRulesValidator(_strategy, _selected, plantStatusFactory, alreadyCopiedFactory));
        }

        [Fact]
        public void ADemoAccountCopiesADemoStrategyOnceButNoLiveOneAndABlockingRuleShowsItsMessage()
        {
            var rules = Rules();
            // Baseline: the copy can start, and no rule reports an error.
            Assert.True(rules.CanStartCopy);
            Assert.Empty(rules.ErrorViewModels);

            // A live strategy on this account breaks one blocking rule, which produces exactly one
            // error with its message.
            _strategy.IsLive.Returns(true);
            rules = Rules();
            Assert.False(rules.CanStartCopy);
            Assert.Equal("Copy live strategy on demo account is forbidden", Assert.Single(rules.ErrorViewModels).Message);

            _strategy.IsLive.Returns(false);
            // The already-copied flag set to true blocks the start through its own rule; the
            // message asserted is the text that rule reports.
            _alreadyCopied.Value.Returns(true);
            rules = Rules();
            Assert.False(rules.CanStartCopy);
            Assert.Equal("Strategy is not copied yet", Assert.Single(rules.ErrorViewModels).Message);

            _alreadyCopied.Value.Returns(false);
            // Leverage of 50 on the account against 100 on the strategy raises a single warning,
            // but the copy can still start.
            _demoAccount.Leverage.Returns(50);
            rules = Rules();
            Assert.True(rules.CanStartCopy);
            Assert.Single(rules.WarningViewModels);
        }
    }
}

/*
 * Evaluates a fixed set of start-copy rules for a strategy and the selected account, and
 * re-evaluates all of them whenever any one raises Updated. Several rules share one plant status
 * source made for the account; this class creates it and therefore disposes it. After each pass it
 * publishes the rules that are not valid and whether copying may start, then raises Updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The domain's rules for starting to copy a strategy into the chosen account: a warning lets the
    /// copying start, an error or an unknown result does not.
    /// </summary>
    public sealed class StartCopyingRulesValidator : ICanRestartCopyValidator
    {
        private readonly ISelectedAccountPlantStatusValueSource _plantStatus;
        private readonly IStartCopyRule[] _rules;

        public StartCopyingRulesValidator(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider account,
            IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource> plantStatusFactory,
            IStrategyAlreadyCopiedValueSourceFactory alreadyCopiedFactory)
        {
            _plantStatus = plantStatusFactory.Create(account);
            // The order here is the order in which violated rules reach the error and warning
            // lists.
            _rules = new IStartCopyRule[]
            {
                new CanCopyOnlyStartedStrategiesRule(strategyProvider),
                new GuestMemberBrokersCantCopyStrategiesRule(_plantStatus),
                new UnknownMemberBrokersCantCopyStrategiesRule(_plantStatus),
                new CantCopyIsolatedStrategiesOfOtherBrokersRule(strategyProvider, _plantStatus),
                new DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(strategyProvider, _plantStatus),
                new AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(strategyProvider, account),
                new IsolatedBrokerCanCopyOnlyOwnStrategiesRule(strategyProvider, account, _plantStatus),
                new NettedOrSpreadBettingAccountsAreNotAllowedRule(account),
                new CopyLiveStrategyOnDemoAccountIsForbiddenRule(strategyProvider, account),
                new StrategyIsNotCopiedYetRule(strategyProvider, account, alreadyCopiedFactory)
            };
            foreach (IStartCopyRule rule in _rules)
            {
                rule.Updated += Validate;
            }

            // Evaluated once up front so ViolatedRules and CanStartCopy are set before anything
            // reads them; Updated has no subscribers yet.
            Validate();
        }

        public event Action Updated;

        public bool CanStartCopy { get; private set; }

        public IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; private set; }

        public void Dispose()
        {
            foreach (IStartCopyRule rule in _rules)
            {
                rule.Updated -= Validate;
                // Each rule is unsubscribed before it is disposed, and the shared plant status is
                // disposed last, after every rule that reads it.
                rule.Dispose();
            }

            _plantStatus.Dispose();
        }

        private void Validate()
        {
            ViolatedRules = _rules.Where(r => r.Result != RuleResult.Valid).ToList();
            // All over an empty list is true, so with no violations copying may start. Example:
            // two warnings give true, while a warning plus an error, or any result that is neither
            // valid nor a warning, gives false.
            CanStartCopy = ViolatedRules.All(r => r.Result == RuleResult.Warning);
            Updated?.Invoke();
        }
    }
}

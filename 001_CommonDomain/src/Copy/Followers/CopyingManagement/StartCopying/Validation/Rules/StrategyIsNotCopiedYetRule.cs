/*
 * Fails when the strategy is already copied from the selected account, based on a value source
 * built for that strategy and account. The source's nullable flag maps to the result: null gives
 * Unknown, true gives Error, and false gives Valid. The rule owns the source: it re-raises Updated
 * when the source is invalidated and unsubscribes and disposes it in Dispose.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class StrategyIsNotCopiedYetRule : IStartCopyRule
    {
        private readonly IStrategyAlreadyCopiedValueSource _strategyAlreadyCopiedValueSource;

        public StrategyIsNotCopiedYetRule(IStrategyProvider strategyProvider
                                          , ISelectedAccountProvider selectedAccountProvider
                                          , IStrategyAlreadyCopiedValueSourceFactory strategyAlreadyCopiedValueSourceFactory)
        {
            _strategyAlreadyCopiedValueSource = strategyAlreadyCopiedValueSourceFactory.Create(strategyProvider, selectedAccountProvider);
            _strategyAlreadyCopiedValueSource.Invalidated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.StrategyIsNotCopiedYet;

        public RuleResult Result
        {
            get
            {
                // In CanRestartCopyValidator, Unknown blocks CanStartCopy just as Error does.
                if (_strategyAlreadyCopiedValueSource.Value == null)
                    return RuleResult.Unknown;

                if (_strategyAlreadyCopiedValueSource.Value == true)
                    return RuleResult.Error;

                return RuleResult.Valid;
            }
        }

        public event Action Updated;

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            _strategyAlreadyCopiedValueSource.Invalidated -= RaiseUpdated;
            _strategyAlreadyCopiedValueSource.Dispose();
        }
    }
}

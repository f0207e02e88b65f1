/*
 * Blocks a restart with Error when the collateral flag calculator says the follower cannot be
 * restarted, and is Valid otherwise. The result is recomputed on each read. Updated is re-raised
 * whenever the follower or its strategy provider changes, which makes the validator read the
 * result again. Dispose removes both subscriptions.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.Rules
{
    public sealed class CanRestartFollowerWithCollateralOverRule : IStartCopyRule
    {
        private readonly IFollower _follower;
        private readonly IRestartCopyingAllowedByCollateralFlagCalculator _restartCopyingAllowedByCollateralFlagCalculator;

        public CanRestartFollowerWithCollateralOverRule(IFollower follower, IRestartCopyingAllowedByCollateralFlagCalculator restartCopyingAllowedByCollateralFlagCalculator)
        {
            _follower = follower;
            _restartCopyingAllowedByCollateralFlagCalculator = restartCopyingAllowedByCollateralFlagCalculator;

            _follower.Updated += RaiseUpdated;
            _follower.StrategyProvider.Updated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.RestartFollowerWithCollateralOverIsForbidden;

        public RuleResult Result
        {
            get
            {
                // This rule never reports Unknown, so its result depends only on the calculator's
                // answer.
                if (!_restartCopyingAllowedByCollateralFlagCalculator.CanRestartCopy(_follower))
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
            _follower.Updated -= RaiseUpdated;
            _follower.StrategyProvider.Updated -= RaiseUpdated;
        }
    }
}

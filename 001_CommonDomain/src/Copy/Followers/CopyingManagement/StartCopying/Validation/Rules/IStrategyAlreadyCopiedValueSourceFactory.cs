/*
 * Builds a value source that tells whether the given strategy is already being copied into the
 * account the selector currently holds.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public interface IStrategyAlreadyCopiedValueSourceFactory
    {
        IStrategyAlreadyCopiedValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider);
    }
}

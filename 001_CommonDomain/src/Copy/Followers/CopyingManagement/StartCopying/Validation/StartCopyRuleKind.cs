/*
 * Identifies the start-copy checks. Each rule class returns one fixed member from its RuleKind
 * property, so a consumer can tell which check produced a given result.
 */
namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public enum StartCopyRuleKind
    {
        CanCopyOnlyStartedStrategies,
        GuestMemberBrokersCantCopyStrategies,
        UnknownMemberBrokersCantCopyStrategies,
        CantCopyIsolatedStrategiesOfOtherBrokers,
        DemoMemberBrokerCanCopyOnlyFreeStrategies,
        AccountLeverageShouldBeEqualToStrategyProviderLeverage,
        IsolatedBrokerCanCopyOnlyOwnStrategies,
        NettedOrSpreadBettingAccountsAreNotAllowed,
        CopyLiveStrategyOnDemoAccountIsForbidden,
        StrategyIsNotCopiedYet,
        RestartFollowerWithCollateralOverIsForbidden
    }
}

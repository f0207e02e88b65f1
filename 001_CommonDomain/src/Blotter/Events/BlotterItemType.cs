/*
 * Lists the kinds of entry the blotter can show. Each IBlotterItem reports one of them through
 * ItemType, and IBlotterFilter.ExcludedTypes and IPartialUpdateFilterRequest.ExcludedTypes name
 * the kinds to hide.
 */
namespace Common.Domain.Blotter.Events
{
    public enum BlotterItemType
    {
        /// <summary>
        /// Only Unknown has an explicit value, and each later member takes the previous value plus
        /// one. Inserting or reordering a member therefore renumbers every member after it, which
        /// matters wherever the integer value is stored or sent.
        /// </summary>
        Unknown = 0,
        CtidLogin,
        EconomicCalendar,
        Target,
        Autochartist,

        /// <summary>
        /// Blank lines only group members and don't affect numbering. For example,
        /// MarketOrderFilled is 5 because it follows Autochartist at 4.
        /// </summary>
        MarketOrderFilled,
        Deposit,
        PendingOrderFilled,
        OrderRejected,
        AccountCreated,
        Withdrawal,

        CopyStrategyProviderCreated,
        CopyStrategyProviderChanged,
        CopyStrategyProviderStopped,
        CopyStrategyProviderStarted,
        CopyStrategyProviderRemoved,
        CopyReceivedCommissions,
        CopyPaidCommissions,
        CopyFollowerCreatedCopying,
        CopyFollowerStartedCopying,
        CopyFollowerStoppedCopying,
        CopyFollowerAddedFunds,
        CopyFollowerWithdrewFunds,
        FinancialNewsWithImage,
        FinancialNews,
        CryptoNewsWithImage,
        CryptoNews,

        CopyFollowingStrategyProviderResumed,
        CopyFollowingStrategyProviderStopped,
        CopyFollowingStrategyProviderRemoved,
        CopyFollowingStarted,
        CopyFollowingStopped,

        PositionModified,
        PositionClosed,

        BrokerMessageNews,
        BrokerMessageNewsWithImage,
        BrokerMessageOpenAffectedSymbols,
        BrokerMessageOpenAffectedSymbolsWithImage,
        BrokerMessageCreateNewOrder,
        BrokerMessageCreateNewOrderWithImage,

        OrderAccepted,
        OrderExpired,
        CopyStrategy,
        OneSidedMatch,
        StrategyRuleError,
        CopyFollowingAddedFunds,
        CopyFollowingWithdrewFunds,
        CopyFollowingStrategyClosed,
        FxStreetNewsItem,
        FxStreetCalendarItem,
        FxStreetAnalysisItem,
        FxStreetEventItem,
    }
}

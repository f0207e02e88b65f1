using System;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers
{
    /// <summary>
    /// A copying of one strategy into a sub-account of the user's parent account.
    /// </summary>
    public interface IFollower
    {
        long Id { get; }

        long TraderLogin { get; }

        string Environment { get; }

        string PlantId { get; }

        /// <summary>
        /// Null when the parent account is not known.
        /// </summary>
        ParentAccountParameters? ParentAccountParameters { get; }

        IStrategyProvider StrategyProvider { get; }

        /// <summary>
        /// Equity floor; null or zero when none is set.
        /// </summary>
        decimal? EquityStopLossThreshold { get; }

        FollowerStatus Status { get; }

        event Action Updated;
    }
}

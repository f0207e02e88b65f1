using System;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// A strategy that can be copied; Updated is raised when any of its data changes.
    /// </summary>
    public interface IStrategyProvider
    {
        long Id { get; }

        string Name { get; }

        string BrokerName { get; }

        bool IsStarted { get; }

        bool IsFree { get; }

        bool IsIsolated { get; }

        bool IsLive { get; }

        int Leverage { get; }

        /// <summary>
        /// Return on investment since the start, in percent.
        /// </summary>
        decimal AllTimeRoi { get; }

        int FollowersCount { get; }

        /// <summary>
        /// How many copiers the strategy has had since it started.
        /// </summary>
        int AllTimeFollowersCount { get; }

        /// <summary>
        /// The share of a copier's profit the provider takes, as a rate (0.2 is 20%).
        /// </summary>
        decimal PerformanceFee { get; }

        /// <summary>
        /// The yearly share of a copier's funds the provider takes, as a rate.
        /// </summary>
        decimal ManagementFee { get; }

        /// <summary>
        /// The money its copiers put in, in US dollars.
        /// </summary>
        decimal FundsInManagement { get; }

        /// <summary>
        /// When the strategy started, in UTC.
        /// </summary>
        DateTime CreationTime { get; }

        /// <summary>
        /// The least amount a copying may start with, in the strategy's deposit currency; null when the strategy sets none.
        /// </summary>
        decimal? MinInvestment { get; }

        decimal? MinInvestmentInUsd { get; }

        /// <summary>
        /// What a copier pays per million US dollars of volume copied, in US dollars; null when not told.
        /// </summary>
        decimal? VolumeFee { get; }

        /// <summary>
        /// The provider's own account; null until loaded.
        /// </summary>
        IStrategyProviderDetails Details { get; }

        event Action Updated;
    }
}

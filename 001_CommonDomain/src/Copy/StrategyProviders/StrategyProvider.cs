/*
 * Holds one strategy as the copy trading service sends it, read from JSON by the repository, and
 * serves as its own provider details. When a later load brings the same strategy, UpdateFrom
 * copies only the figures that change over time onto this existing object and then raises Updated.
 * Holders of the object therefore see the new numbers without swapping references.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// A strategy as the copy trading service describes it; it is its own provider's account details.
    /// </summary>
    public sealed class StrategyProvider : IStrategyProvider, IStrategyProviderDetails
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string BrokerName { get; set; }

        public bool IsStarted { get; set; }

        public bool IsFree { get; set; }

        public bool IsIsolated { get; set; }

        public bool IsLive { get; set; }

        public int Leverage { get; set; }

        public decimal AllTimeRoi { get; set; }

        public int FollowersCount { get; set; }

        public int AllTimeFollowersCount { get; set; }

        public decimal PerformanceFee { get; set; }

        public decimal ManagementFee { get; set; }

        public decimal FundsInManagement { get; set; }

        public DateTime CreationTime { get; set; }

        public decimal? MinInvestment { get; set; }

        public decimal? MinInvestmentInUsd { get; set; }

        public decimal? VolumeFee { get; set; }

        public string PlantId { get; set; }

        public long TraderLogin { get; set; }

        public string Environment { get; set; }

        public string DepositCurrency { get; set; }

        /// <summary>
        /// Returns this same object, never a separate copy, so a change to PlantId here is also
        /// seen through Details.
        /// </summary>
        public IStrategyProviderDetails Details => this;

        /// <summary>
        /// Raised only by UpdateFrom, after all figures are copied, so handlers read the new
        /// values.
        /// </summary>
        public event Action Updated;

        /// <summary>Takes the figures of a newer description of the same strategy.</summary>
        public void UpdateFrom(StrategyProvider other)
        {
            // Name, fees, leverage, ids and account details keep their first-loaded values; only
            // start state, ROI, follower counts and funds come from other. A null other throws
            // here, before Updated is raised.
            IsStarted = other.IsStarted;
            AllTimeRoi = other.AllTimeRoi;
            FollowersCount = other.FollowersCount;
            AllTimeFollowersCount = other.AllTimeFollowersCount;
            FundsInManagement = other.FundsInManagement;
            Updated?.Invoke();
        }
    }
}

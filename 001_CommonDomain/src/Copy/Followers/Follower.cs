/*
 * Holds one copying reported by the copy trading service, together with the strategy it copies.
 * Id, which also serves as the trader login, and the strategy are fixed at construction.
 * Environment and plant id come from the strategy's details. The parent account, equity, stop-loss
 * threshold and stopped flag change only through Update.
 */
using System;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers
{
    /// <summary>
    /// A copying as the copy trading service describes it, with the strategy it copies.
    /// </summary>
    public sealed class Follower : IFollower
    {
        public Follower(long id, IStrategyProvider strategyProvider)
        {
            Id = id;
            StrategyProvider = strategyProvider;
        }

        public long Id { get; }

        public long TraderLogin => Id;

        /// <summary>
        /// Null when the strategy provider has no Details.
        /// </summary>
        public string Environment => StrategyProvider.Details?.Environment;

        public string PlantId => StrategyProvider.Details?.PlantId;

        public long ParentAccountId { get; private set; }

        /// <summary>
        /// Builds a fresh value on every read, so it is never null despite the nullable type, even
        /// before Update has set ParentAccountId.
        /// </summary>
        public ParentAccountParameters? ParentAccountParameters => new ParentAccountParameters(ParentAccountId, PlantId, Environment);

        public IStrategyProvider StrategyProvider { get; }

        public decimal? EquityStopLossThreshold { get; private set; }

        public decimal Equity { get; private set; }

        public bool IsStopped { get; private set; }

        /// <summary>
        /// Yields only Replicating or Stopped. The other FollowerStatus values never come from this
        /// property.
        /// </summary>
        public FollowerStatus Status => IsStopped ? FollowerStatus.Stopped : FollowerStatus.Replicating;

        public event Action Updated;

        public void Update(long parentAccountId, decimal equity, decimal? equityStopLossThreshold, bool isStopped)
        {
            // When all four incoming values equal the current ones, nothing is assigned and
            // Updated is not raised, so listeners fire only on a real change.
            if (ParentAccountId == parentAccountId && Equity == equity && EquityStopLossThreshold == equityStopLossThreshold && IsStopped == isStopped)
            {
                return;
            }

            ParentAccountId = parentAccountId;
            Equity = equity;
            EquityStopLossThreshold = equityStopLossThreshold;
            IsStopped = isStopped;
            Updated?.Invoke();
        }
    }
}

/*
 * Answers whether the selected account already has a running copying of the given strategy, by
 * scanning the follower repository on every read of Value. The constructor subscribes to
 * repository reloads and to selected-account changes and turns both into Invalidated. Dispose
 * removes those two handlers. The strategy provider is read but never subscribed to, so only a
 * reload or an account change invalidates the value.
 */
using System;
using System.Linq;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Whether a running copying of the strategy goes into the selected account; null while the copyings
    /// are loading or no account is selected.
    /// </summary>
    public sealed class StrategyAlreadyCopiedValueSource : IStrategyAlreadyCopiedValueSource
    {
        private readonly FollowerRepository _followerRepository;
        private readonly IStrategyProvider _strategyProvider;
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public StrategyAlreadyCopiedValueSource(FollowerRepository followerRepository, IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider)
        {
            _followerRepository = followerRepository;
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _followerRepository.Reloaded += OnChanged;
            _selectedAccountProvider.SelectedAccountChanged += OnChanged;
        }

        public event Action Invalidated;

        public bool? Value
        {
            get
            {
                long? accountId = _selectedAccountProvider.SelectedAccount?.CtidTraderAccountId;
                // Null stands for two cases: no selected account, or a repository that is not
                // ready yet. Callers can't tell these apart.
                if (accountId == null || !_followerRepository.IsReady)
                {
                    return null;
                }

                // A match needs all three: not stopped, the same strategy Id, and ParentAccountId
                // equal to the selected account's CtidTraderAccountId. A stopped copying of the
                // same strategy still gives false.
                return _followerRepository.Followers.Cast<Follower>()
                    .Any(f => !f.IsStopped && f.StrategyProvider.Id == _strategyProvider.Id && f.ParentAccountId == accountId);
            }
        }

        public void Dispose()
        {
            _followerRepository.Reloaded -= OnChanged;
            _selectedAccountProvider.SelectedAccountChanged -= OnChanged;
        }

        private void OnChanged()
        {
            Invalidated?.Invoke();
        }
    }
}

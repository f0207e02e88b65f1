/*
 * Shared base for the start-copy rules. Derived constructors call Watch once for each source they
 * depend on. Any change in a watched source re-raises this rule's single Updated event, so
 * listeners read Result again. Each Watch also records a matching detach action, and Dispose runs
 * them all so the sources stop calling back into the rule.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Raises Updated whenever one of the watched sources changes and detaches from them on
    /// Dispose.
    /// </summary>
    public abstract class StartCopyRuleBase : IStartCopyRule
    {
        /// <summary>
        /// Holds one detach action per Watch call. Watching the same source twice subscribes twice,
        /// and both subscriptions are undone.
        /// </summary>
        private readonly List<Action> _unsubscribers = new List<Action>();

        public abstract StartCopyRuleKind RuleKind { get; }

        public abstract RuleResult Result { get; }

        public event Action Updated;

        protected void Watch(IStrategyProvider strategyProvider)
        {
            strategyProvider.Updated += RaiseUpdated;
            _unsubscribers.Add(() => strategyProvider.Updated -= RaiseUpdated);
        }

        protected void Watch(ISelectedAccountProvider selectedAccountProvider)
        {
            selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
            _unsubscribers.Add(() => selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated);
        }

        protected void Watch(IValueSource<PlantStatus?> plantStatusValueSource)
        {
            // For a plant status source the trigger is Invalidated, not a value-changed event. The
            // rule re-reads Value when Result is asked for.
            plantStatusValueSource.Invalidated += RaiseUpdated;
            _unsubscribers.Add(() => plantStatusValueSource.Invalidated -= RaiseUpdated);
        }

        private void RaiseUpdated()
        {
            // If nobody has subscribed yet, a source change is simply dropped.
            Updated?.Invoke();
        }

        public void Dispose()
        {
            foreach (Action unsubscribe in _unsubscribers)
                unsubscribe();
            // Clearing the list makes a second Dispose do nothing instead of detaching again.
            _unsubscribers.Clear();
        }
    }
}

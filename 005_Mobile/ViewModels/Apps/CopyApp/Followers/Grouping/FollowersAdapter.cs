/*
 * Flattens brokers, their parent accounts and the copyings of expanded accounts into one
 * observable list. The whole list is rebuilt whenever any account is expanded or collapsed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    /// <summary>
    /// Brokers, their parent accounts and the copyings of the expanded accounts, as one list.
    /// </summary>
    public sealed class FollowersAdapter : ObservableCollection<object>, IExpandableCollectionAdapter
    {
        private readonly IReadOnlyList<KeyValuePair<BrokerViewModel, IReadOnlyList<ExpandableParentAccountViewModel>>> _brokers;

        public FollowersAdapter(IReadOnlyList<KeyValuePair<BrokerViewModel, IReadOnlyList<ExpandableParentAccountViewModel>>> brokers)
        {
            _brokers = brokers;
            foreach (KeyValuePair<BrokerViewModel, IReadOnlyList<ExpandableParentAccountViewModel>> broker in brokers)
            {
                foreach (ExpandableParentAccountViewModel account in broker.Value)
                {
                    // Subscriptions are made once, here, and are never removed.
                    account.IsExpandedChanged += Rebuild;
                }
            }

            Rebuild();
        }

        private void Rebuild()
        {
            // A rebuild clears everything and re-adds every entry in the brokers' given order.
            Clear();
            foreach (KeyValuePair<BrokerViewModel, IReadOnlyList<ExpandableParentAccountViewModel>> broker in _brokers)
            {
                Add(broker.Key);
                foreach (ExpandableParentAccountViewModel account in broker.Value)
                {
                    Add(account);
                    // A collapsed account still appears; only its copyings are skipped. For
                    // example, one broker with account A expanded holding 3 copyings and account B
                    // collapsed gives 1 + 1 + 3 + 1 = 6 entries.
                    if (!account.IsExpanded)
                    {
                        continue;
                    }

                    foreach (FollowerViewModel follower in account.Followers)
                    {
                        Add(follower);
                    }
                }
            }
        }
    }
}

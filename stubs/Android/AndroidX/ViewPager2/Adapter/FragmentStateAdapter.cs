// Stand-in for androidx.viewpager2.adapter.FragmentStateAdapter: the bound page's fragment is created with CreateFragment
// and added to the page's container; fragments of pages no longer shown are removed.
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using RecyclerViewAdapter = AndroidX.RecyclerView.Widget.RecyclerView.Adapter;
using RecyclerViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

namespace AndroidX.ViewPager2.Adapter
{
    public abstract class FragmentStateAdapter : RecyclerViewAdapter
    {
        private readonly FragmentManager _fragmentManager;
        private readonly Dictionary<long, (Fragment.App.Fragment Fragment, int ContainerId)> _fragments = new Dictionary<long, (Fragment.App.Fragment, int)>();

        protected FragmentStateAdapter(FragmentActivity fragmentActivity) : this(fragmentActivity.SupportFragmentManager, null)
        {
        }

        protected FragmentStateAdapter(Fragment.App.Fragment fragment) : this(fragment.ChildFragmentManager, null)
        {
        }

        /// <summary>
        /// The lifecycle argument is ignored in this stub; AndroidX observes it to manage the page
        /// fragments.
        /// </summary>
        protected FragmentStateAdapter(FragmentManager fragmentManager, Lifecycle.Lifecycle lifecycle)
        {
            _fragmentManager = fragmentManager;
            HasStableIds = true;
        }

        public abstract Fragment.App.Fragment CreateFragment(int position);

        public override long GetItemId(int position) => position;

        public virtual bool ContainsItem(long itemId) => itemId >= 0 && itemId < ItemCount;

        public override RecyclerViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => FragmentViewHolder.Create(parent);

        public override void OnBindViewHolder(RecyclerViewHolder holder, int position)
        {
            var itemId = GetItemId(position);
            var container = ((FragmentViewHolder)holder).Container;
            var transaction = _fragmentManager.BeginTransaction();
            foreach (var stale in _fragments.Where(f => f.Key != itemId).ToList())
            {
                // Removed fragments keep no saved state here, so returning to a page calls
                // CreateFragment anew; AndroidX saves and restores each page's state.
                transaction.Remove(stale.Value.Fragment);
                _fragments.Remove(stale.Key);
            }

            if (_fragments.TryGetValue(itemId, out var shown) && shown.ContainerId != container.Id)
            {
                transaction.Remove(shown.Fragment);
                _fragments.Remove(itemId);
            }

            if (!_fragments.ContainsKey(itemId))
            {
                var fragment = CreateFragment(position);
                _fragments[itemId] = (fragment, container.Id);
                transaction.Add(container.Id, fragment, "f" + itemId);
            }

            transaction.Commit();
        }
    }
}

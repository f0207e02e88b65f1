// Stand-in for androidx.viewpager2.adapter.FragmentViewHolder: a frame that holds one page's fragment.
using Android.Views;
using Android.Widget;
using RecyclerViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

namespace AndroidX.ViewPager2.Adapter
{
    public sealed class FragmentViewHolder : RecyclerViewHolder
    {
        private static int _lastId = 0x3F000000;

        private FragmentViewHolder(FrameLayout container) : base(container)
        {
        }

        public FrameLayout Container => (FrameLayout)ItemView;

        internal static FragmentViewHolder Create(ViewGroup parent)
        {
            // Ids come from a static counter here; AndroidX uses ViewCompat.generateViewId.
            var container = new FrameLayout(parent.Context) { Id = ++_lastId };
            container.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            return new FragmentViewHolder(container);
        }
    }
}

// Stand-in for androidx.recyclerview.widget.GridLayoutManager.
using Android.Content;

namespace AndroidX.RecyclerView.Widget
{
    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context)
        {
            SpanCount = spanCount;
        }

        public int SpanCount { get; set; }

        /// <summary>
        /// Null until one is set here; AndroidX starts with a default lookup.
        /// </summary>
        public SpanSizeLookup GetSpanSizeLookup() => _spanSizeLookup;

        public void SetSpanSizeLookup(SpanSizeLookup spanSizeLookup) => _spanSizeLookup = spanSizeLookup;

        private SpanSizeLookup _spanSizeLookup;

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }
    }
}

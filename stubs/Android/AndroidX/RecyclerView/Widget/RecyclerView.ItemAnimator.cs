// Stand-in for androidx.recyclerview.widget.RecyclerView.ItemAnimator: the device draws row changes without animation, so the animator is only kept.

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        private ItemAnimator _itemAnimator;

        public void SetItemAnimator(ItemAnimator animator) => _itemAnimator = animator;

        public abstract class ItemAnimator : Java.Lang.Object
        {
        }
    }
}

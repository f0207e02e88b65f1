namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using Android.Content;
using Android.Util;

/// <summary>
/// A decorated list whose row changes are not animated.
/// </summary>
public class DecoratedRecyclerViewWithoutAnimator : DecoratedRecyclerView
{
    public DecoratedRecyclerViewWithoutAnimator(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        SetItemAnimator(null);
    }
}

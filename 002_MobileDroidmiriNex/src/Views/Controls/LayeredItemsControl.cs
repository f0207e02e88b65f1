/*
 * An items control whose views are stacked in a FrameLayout, so they overlap and TopItem decides
 * which one is drawn on top.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class LayeredItemsControl<TViewModel> : ItemsControl<TViewModel>
    {
        protected LayeredItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override ViewGroup CreateItemsPanel()
        {
            return new FrameLayout(Context);
        }
    }
}

// Stand-in for androidx.core.widget.NestedScrollView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : this(context, null)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        /// <summary>How far the content is scrolled down, in pixels.</summary>
        public int ComputeVerticalScrollOffset() => ScrollY;

        /// <summary>The bottom of the scrolled content with its bottom margin, in pixels; without content, the padded height.</summary>
        public int ComputeVerticalScrollRange() => ChildCount > 0
            ? GetChildAt(0).Bottom + ((GetChildAt(0).LayoutParameters as MarginLayoutParams)?.BottomMargin ?? 0)
            : Height - PaddingBottom - PaddingTop;

        /// <summary>The height of the part of the content that is shown, in pixels.</summary>
        public int ComputeVerticalScrollExtent() => Height;
    }
}

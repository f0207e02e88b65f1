// Stand-in for android.widget.HorizontalScrollView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : this(context, null)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// This jumps straight to the position, while Android animates the scroll over time.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }
}

// Stand-in for android.widget.ScrollView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : this(context, null)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Jumps at once through ScrollTo, whereas Android's SmoothScrollTo animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }
}

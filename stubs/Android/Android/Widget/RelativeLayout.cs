// Stand-in for android.widget.RelativeLayout.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Has only constructors, with none of Android's LayoutParams, rules or rule-based placing of
    /// children.
    /// </summary>
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : this(context, null)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

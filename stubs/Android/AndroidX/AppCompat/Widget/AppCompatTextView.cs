// Stand-in for androidx.appcompat.widget.AppCompatTextView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Adds none of the library class's background tint or compat text support, so it acts as a
    /// plain platform TextView.
    /// </summary>
    public class AppCompatTextView : Android.Widget.TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

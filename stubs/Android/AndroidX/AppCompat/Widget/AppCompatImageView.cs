// Stand-in for androidx.appcompat.widget.AppCompatImageView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Adds none of the library class's image or background tint support, so it acts as a plain
    /// platform ImageView.
    /// </summary>
    public class AppCompatImageView : Android.Widget.ImageView
    {
        public AppCompatImageView(Context context) : base(context)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

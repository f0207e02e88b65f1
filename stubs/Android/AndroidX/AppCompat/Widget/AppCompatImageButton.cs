// Stand-in for androidx.appcompat.widget.AppCompatImageButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Adds none of the library class's image or background tint support, so it acts as a plain
    /// platform ImageButton.
    /// </summary>
    public class AppCompatImageButton : Android.Widget.ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

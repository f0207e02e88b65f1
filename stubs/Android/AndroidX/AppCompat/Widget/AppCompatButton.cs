// Stand-in for androidx.appcompat.widget.AppCompatButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Adds none of the library class's background tint support, so it acts as a plain platform
    /// Button.
    /// </summary>
    public class AppCompatButton : Android.Widget.Button
    {
        public AppCompatButton(Context context) : base(context)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

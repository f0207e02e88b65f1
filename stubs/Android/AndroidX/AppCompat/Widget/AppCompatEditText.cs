// Stand-in for androidx.appcompat.widget.AppCompatEditText.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Adds none of the library class's background tint support, so it acts as a plain platform
    /// EditText.
    /// </summary>
    public class AppCompatEditText : Android.Widget.EditText
    {
        public AppCompatEditText(Context context) : base(context)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

// Stand-in for com.google.android.material.floatingactionbutton.ExtendedFloatingActionButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.FloatingActionButton
{
    /// <summary>
    /// Has no extend or shrink behaviour, unlike the library's ExtendedFloatingActionButton.
    /// </summary>
    public class ExtendedFloatingActionButton : Google.Android.Material.Button.MaterialButton
    {
        public ExtendedFloatingActionButton(Context context) : base(context)
        {
        }

        public ExtendedFloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ExtendedFloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ExtendedFloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

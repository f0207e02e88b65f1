// Stand-in for com.google.android.material.floatingactionbutton.FloatingActionButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.FloatingActionButton
{
    /// <summary>
    /// Adds none of the library's show, hide or size handling, so it acts as a plain ImageButton.
    /// </summary>
    public class FloatingActionButton : global::Android.Widget.ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

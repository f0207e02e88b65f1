// Stand-in for com.google.android.material.textview.MaterialTextView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.TextView
{
    /// <summary>
    /// Adds none of the library class's line height handling from text appearances.
    /// </summary>
    public class MaterialTextView : AndroidX.AppCompat.Widget.AppCompatTextView
    {
        public MaterialTextView(Context context) : base(context)
        {
        }

        public MaterialTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MaterialTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected MaterialTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

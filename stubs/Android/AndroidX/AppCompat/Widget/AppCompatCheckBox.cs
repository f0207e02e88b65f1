// Stand-in for androidx.appcompat.widget.AppCompatCheckBox.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Adds none of the library class's button or background tint support, so it acts as a plain
    /// platform CheckBox.
    /// </summary>
    public class AppCompatCheckBox : Android.Widget.CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

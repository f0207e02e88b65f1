// Stand-in for android.widget.CheckBox.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// This passes 0 as the default style attribute, while Android's CheckBox passes its
        /// checkbox style attribute.
        /// </summary>
        public CheckBox(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

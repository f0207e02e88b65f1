// Stand-in for android.widget.RadioButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// This passes 0 as the default style attribute, while Android's RadioButton passes its
        /// radio button style attribute.
        /// </summary>
        public RadioButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>As on Android, toggling a radio button only checks it; a checked one stays checked.</summary>
        public override void Toggle()
        {
            if (!Checked)
            {
                base.Toggle();
            }
        }
    }
}

// Stand-in for android.widget.Button.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Button : TextView
    {
        public Button(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// This passes 0 as the default style attribute, while Android's Button passes its button
        /// style attribute here.
        /// </summary>
        public Button(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = (attrs as XmlAttributeSet)?.Find("clickable") != "false";
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

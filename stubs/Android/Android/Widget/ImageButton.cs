// Stand-in for android.widget.ImageButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// This passes 0 as the default style attribute, while Android's ImageButton passes its
        /// image button style attribute.
        /// </summary>
        public ImageButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

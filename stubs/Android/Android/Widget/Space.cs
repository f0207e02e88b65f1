// Stand-in for android.widget.Space.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Space : View
    {
        public Space(Context context) : this(context, null)
        {
        }

        public Space(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Space(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        /// <summary>
        /// Leaves Visibility as the base sets it; Android's Space turns a visible one invisible
        /// here.
        /// </summary>
        public Space(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected Space(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

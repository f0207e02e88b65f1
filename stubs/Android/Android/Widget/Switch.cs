// Stand-in for android.widget.Switch.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Has only constructors, with none of Android's on and off text, thumb or track members.
    /// </summary>
    public class Switch : CompoundButton
    {
        public Switch(Context context) : this(context, null)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

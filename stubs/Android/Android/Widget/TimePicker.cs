// Stand-in for android.widget.TimePicker.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : this(context, null)
        {
        }

        public TimePicker(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A plain property: setting it raises no time-changed callback, unlike Android's setHour.
        /// </summary>
        public int Hour { get; set; }

        public int Minute { get; set; }

        internal override string DumpText => $"{Hour:D2}:{Minute:D2}";
    }
}

// Stand-in for android.widget.SeekBar.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : this(context, null)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

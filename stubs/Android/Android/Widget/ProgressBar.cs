// Stand-in for android.widget.ProgressBar.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : this(context, null)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Any value is stored as it is, while Android clamps progress into the Min to Max range.
        /// </summary>
        public virtual int Progress { get; set; }

        public int Max { get; set; } = 100;

        public int Min { get; set; }

        public Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }

        public Android.Content.Res.ColorStateList ProgressTintList { get; set; }

        public Android.Content.Res.ColorStateList ProgressBackgroundTintList { get; set; }
    }
}

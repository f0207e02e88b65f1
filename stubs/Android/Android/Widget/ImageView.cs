// Stand-in for android.widget.ImageView.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : this(context, null)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ImageResourceId { get; private set; }

        public virtual void SetImageResource(int resId) => ImageResourceId = resId;

        internal override string DumpText => ImageResourceId != 0 ? $"@{Device.Table.NameOf(ImageResourceId).Name}" : null;
    }
}

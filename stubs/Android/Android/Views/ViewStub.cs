// Stand-in for android.view.ViewStub.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    public class ViewStub : View
    {
        public ViewStub(Context context) : this(context, null)
        {
        }

        public ViewStub(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ViewStub(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ViewStub(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewStub(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

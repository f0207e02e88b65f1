// Stand-in for android.widget.ListView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ListView : AbsListView
    {
        public ListView(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// This passes 0 as the default style attribute, while Android's ListView passes its list
        /// view style attribute.
        /// </summary>
        public ListView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

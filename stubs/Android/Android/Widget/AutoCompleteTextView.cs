// Stand-in for android.widget.AutoCompleteTextView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : this(context, null)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IListAdapter Adapter { get; set; }

        public void SetAdapter(IListAdapter adapter) => Adapter = adapter;
    }
}

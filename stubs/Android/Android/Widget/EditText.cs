// Stand-in for android.widget.EditText.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class EditText : TextView
    {
        public EditText(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// This passes 0 as the default style attribute, while Android's EditText passes its edit
        /// text style attribute.
        /// </summary>
        public EditText(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var handled = base.OnTouchEvent(e);
            if (!Enabled)
            {
                return handled;
            }

            if (e.Action == MotionEventActions.Up)
            {
                RequestFocus();
                if (!handled)
                {
                    PerformClick();
                }
            }

            return true;
        }

        public void SelectAll() => SetSelection(0, Text.Length);

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public void SetSelection(int index) => SetSelection(index, index);

        /// <summary>
        /// Any bounds are stored without checking them against the text, while Android throws for
        /// positions outside it.
        /// </summary>
        public void SetSelection(int start, int stop)
        {
            SelectionStart = start;
            SelectionEnd = stop;
        }
    }
}

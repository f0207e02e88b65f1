// Stand-in for android.widget.DatePicker.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : this(context, null)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The picker starts on the fixed year, month and day set here, while Android's picker
        /// starts on the current date; UpdateDate also takes values without the range check Android
        /// does.
        /// </summary>
        public int Year { get; private set; } = 1970;

        public int Month { get; private set; }

        public int DayOfMonth { get; private set; } = 1;

        public System.DateTime DateTime => new System.DateTime(Year, Month + 1, DayOfMonth);

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }

        internal override string DumpText => $"{Year:D4}-{Month + 1:D2}-{DayOfMonth:D2}";
    }
}

/*
 * An edit field that opens a date picker dialog on click and exposes the picked date with a change
 * event. The picker style comes from an XML flag.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.DateEditText")]
    public class DateEditText : DialogEditText
    {
        /// <summary>
        /// Read from the isCalendarPickerMode attribute with default false; the JNI constructor
        /// leaves it false.
        /// </summary>
        private readonly bool _isCalendarPickerMode;
        private DateTime _dateTime;

        public DateEditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.DateEditText))
            {
                _isCalendarPickerMode = typedArray.GetBoolean(Resource.Styleable.DateEditText_isCalendarPickerMode, false);
            }
        }

        public DateEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DateTime Date
        {
            get => _dateTime;
            set
            {
                // Only the calendar date is compared: setting 15:00 while 10:00 of the same day is
                // stored returns early, keeping 10:00 and raising nothing.
                if (_dateTime.Date == value.Date)
                {
                    return;
                }

                _dateTime = value;
                DateChanged.Raise(this);
            }
        }

        public event EventHandler DateChanged;

        protected override async void OnClick(object sender, EventArgs e)
        {
            // A new picker for each click, opened at the current Date and disposed after the await
            // completes.
            using (var datePicker = new DecoratedDatePicker(Context, _isCalendarPickerMode))
            {
                var result = await datePicker.ShowAsync(DialogTitle, Date);
                if (result.IsSuccess)
                {
                    Date = result.Value;
                }
            }
        }
    }
}

/*
 * A date field whose click opens a date picker dialog and stores the chosen day in a nullable
 * Date, raising DateChanged when it changes. The picker starts at the current Date, or at
 * DefaultDateTimeForPicker when none is set. It uses calendar mode when the layout's
 * ncd_isCalendarPickerMode attribute is true.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using static MvvmCross.Platform.Core.MvxDelegateExtensionMethods;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.NullableDateEditText")]
    public class NullableDateEditText : DialogEditText
    {
        private readonly bool _isCalendarPickerMode;
        private DateTime? _dateTime;
        private DateTime _defaultDateTimeFoPicker;
        
        public NullableDateEditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        { 
            using (var styles = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.NullableDateEditText))
            {
                // Defaults to false when the attribute is missing.
                _isCalendarPickerMode = styles.GetBoolean(Resource.Styleable.NullableDateEditText_ncd_isCalendarPickerMode, false);
            }
        }

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java object; calendar mode stays false.
        /// </summary>
        public NullableDateEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public DateTime? Date
        {
            get => _dateTime;
            set
            {
                // Only the calendar day is compared, with null counting as the day of
                // DateTime.MinValue. A new time on the same day is therefore dropped, and
                // DateChanged does not fire.
                if (_dateTime.GetValueOrDefault().Date == value.GetValueOrDefault().Date) return;
                _dateTime = value;
                DateChanged.Raise(this);
            }
        }

        public DateTime DefaultDateTimeForPicker
        {
            get => _defaultDateTimeFoPicker;
            set
            {
                if (_defaultDateTimeFoPicker == value) return;
                _defaultDateTimeFoPicker = value;
                DefaultDateTimeFoPickerChanged.Raise(this);
            }
        }

        public event EventHandler DateChanged;

        public event EventHandler DefaultDateTimeFoPickerChanged;

        protected override async void OnClick(object sender, EventArgs e)
        {
            // The picker is disposed once the result has been handled, and a result that is not
            // successful leaves Date unchanged.
            using (var datePicker = new DecoratedDatePicker(Context, _isCalendarPickerMode))
            {
                var result = await datePicker.ShowAsync(DialogTitle, Date ?? DefaultDateTimeForPicker);
                if (result.IsSuccess)
                {
                    Date = result.Value;
                }
            }
        }
    }
}

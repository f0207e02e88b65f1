/*
 * Provides an edit text that opens a time picker dialog on click, seeded with the current Time and
 * titled with DialogTitle. It stores the picked value and raises TimeChanged only when the value
 * actually differs.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.TimeEditText")]
    public class TimeEditText : DialogEditText
    {
        private TimeSpan _timeTime;

        public TimeEditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TimeEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public TimeSpan Time
        {
            get => _timeTime;
            set
            {
                // Assigning the same value returns early, so TimeChanged is not raised.
                if (_timeTime == value)
                    return;
                
                _timeTime = value;
                TimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler TimeChanged;

        /// <summary>
        /// The picker is disposed when the method finishes, after the await. A cancelled dialog is
        /// swallowed and an unsuccessful result is ignored, so in both cases Time stays as it was.
        /// </summary>
        protected override async void OnClick(object sender, EventArgs e)
        {
            using var datePicker = new DecoratedTimePicker(Context);
            try
            {
                var result = await datePicker.ShowAsync(DialogTitle, Time);
                if (result.IsSuccess)
                    Time = result.Value;
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}

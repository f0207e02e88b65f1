/*
 * Button that opens a date or time picker dialog when tapped, chosen by Mode, and stores the
 * picked value in Date or TimeOfDay, raising that property's changed event. The control marks
 * itself Selected while the dialog is open. It does not format or display the values itself;
 * callers set the shown texts through SetHint and SetDateText.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.MaterialDateButton")]
    public sealed class MaterialDateButton : FrameLayout
    {
        private DateTime? _date;
        private TimeSpan? _timeOfDay;

        public MaterialDateButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.MaterialDate_Button, this, true);

            Click += OnClick;
        }

        /// <summary>
        /// DateCalendar opens the date picker; every other value opens the time picker.
        /// </summary>
        public DateTimeSelectionKind Mode { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        public event EventHandler DateChanged;

        [CanBeNull]
        [UsedImplicitly]
        public event EventHandler TimeOfDayChanged;

        [CanBeNull]
        public DateTime? Date
        {
            get => _date;
            [UsedImplicitly]
            set
            {
                // Date raises DateChanged only when the value really changes, while TimeOfDay
                // raises its event on every assignment.
                if (_date == value)
                    return;

                _date = value;
                DateChanged.Raise(null);
            }
        }

        [CanBeNull]
        public TimeSpan? TimeOfDay
        {
            get => _timeOfDay;
            [UsedImplicitly]
            set
            {
                _timeOfDay = value;
                TimeOfDayChanged.Raise(null);
            }
        }

        /// <summary>
        /// Both text views are looked up again on every access instead of being cached.
        /// </summary>
        private Android.Widget.TextView HintTextView => FindViewById<Android.Widget.TextView>(Resource.Id.hintText);

        private Android.Widget.TextView DateTextView => FindViewById<Android.Widget.TextView>(Resource.Id.dateText);

        private async void OnClick(object sender, EventArgs e)
        {
            Selected = true;

            if (Context == null)
                return;

            // The hint text doubles as the dialog title, and MobileStrings.Date is used when there
            // is no hint view.
            var message = HintTextView?.Text ?? MobileStrings.Date;
            if (Mode == DateTimeSelectionKind.DateCalendar)
            {
                var now = DateTime.Now;
                using var datePicker = new DecoratedDatePicker(Context, true);
                try
                {
                    // With no date set, the picker opens on the current date and time; a result
                    // that is not a success leaves Date unchanged.
                    var result = await datePicker.ShowAsync(message, Date ?? now);
                    if (result.IsSuccess)
                    {
                        Date = result.Value;
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
            else
            {
                using var datePicker = new DecoratedTimePicker(Context);
                try
                {
                    // With no time set, the picker opens at TimeSpan.Zero, which is midnight.
                    var result = await datePicker.ShowAsync(message, TimeOfDay ?? TimeSpan.Zero);
                    if (result.IsSuccess)
                    {
                        TimeOfDay = result.Value;
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }

            // Cancellation is caught in both branches, so this line also runs after a cancelled
            // dialog.
            Selected = false;
        }

        public void SetHintTextColor(Color color)
        {
            HintTextView?.SetTextColor(color);
        }

        public void SetMainTextColor(Color color)
        {
            DateTextView?.SetTextColor(color);
        }

        /// <summary>
        /// Unlike the colour setters, these two do not check for a missing text view.
        /// </summary>
        public void SetHint(string value)
        {
            HintTextView.Text = value;
        }

        public void SetDateText(string value)
        {
            DateTextView.Text = value;
        }
    }
}

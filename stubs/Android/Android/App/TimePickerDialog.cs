// Stand-in for android.app.TimePickerDialog: a TimePicker with OK (reports the time) and Cancel.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    public class TimePickerDialog : AlertDialog
    {
        private readonly TimePicker _picker;

        /// <summary>
        /// is24HourView is ignored in this stub, unlike Android, where it picks a 24-hour or AM/PM
        /// picker.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView)
            : this(context, listener, new TimePicker(context))
        {
            UpdateTime(hourOfDay, minute);
        }

        private TimePickerDialog(Context context, IOnTimeSetListener listener, TimePicker picker) : base(context, Params(listener, picker))
        {
            _picker = picker;
        }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }

        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            _picker.Hour = hourOfDay;
            _picker.Minute = minuteOfHour;
        }

        private static AlertParams Params(IOnTimeSetListener listener, TimePicker picker)
        {
            var alert = new AlertParams { View = picker };
            alert.ButtonSpecs.Add((DialogButtonType.Positive, "OK", (s, e) => listener?.OnTimeSet(picker, picker.Hour, picker.Minute)));
            alert.ButtonSpecs.Add((DialogButtonType.Negative, "Cancel", (s, e) => ((Dialog)s).Cancel()));
            return alert;
        }
    }
}

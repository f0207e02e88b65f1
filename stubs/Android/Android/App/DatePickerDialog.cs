// Stand-in for android.app.DatePickerDialog: a DatePicker with OK (reports the date) and Cancel.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    public class DatePickerDialog : AlertDialog
    {
        private readonly DatePicker _picker;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
            : this(context, listener, new DatePicker(context))
        {
            _picker.UpdateDate(year, month, dayOfMonth);
        }

        private DatePickerDialog(Context context, IOnDateSetListener listener, DatePicker picker) : base(context, Params(listener, picker))
        {
            _picker = picker;
        }

        public interface IOnDateSetListener : IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        public void UpdateDate(int year, int month, int dayOfMonth) => _picker.UpdateDate(year, month, dayOfMonth);

        public void UpdateDate(System.DateTime date) => _picker.UpdateDate(date.Year, date.Month - 1, date.Day);

        private static AlertParams Params(IOnDateSetListener listener, DatePicker picker)
        {
            var alert = new AlertParams { View = picker };
            // Both button texts are fixed English, while Android takes them from localized system
            // strings.
            alert.ButtonSpecs.Add((DialogButtonType.Positive, "OK", (s, e) => listener?.OnDateSet(picker, picker.Year, picker.Month, picker.DayOfMonth)));
            alert.ButtonSpecs.Add((DialogButtonType.Negative, "Cancel", (s, e) => ((Dialog)s).Cancel()));
            return alert;
        }
    }
}

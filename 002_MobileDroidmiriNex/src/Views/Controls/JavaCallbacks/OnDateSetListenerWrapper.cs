/*
 * Turns the Android date-picker callback into a DateSet event carrying the picked date, for
 * subscribers that want a DateTime instead of separate fields.
 */
using System;
using Android.App;
using Android.Widget;
using Java.Lang;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnDateSetListenerWrapper :
        Java.Lang.Object,
        DatePickerDialog.IOnDateSetListener,
        IJavaObject,
        IDisposable
    {
        public event EventHandler<DateTime> DateSet;

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // The date is read from the picker view's DateTime, not built from the year, month and
            // day arguments.
            DateSet?.Invoke(this, view.DateTime);
        }
    }
}

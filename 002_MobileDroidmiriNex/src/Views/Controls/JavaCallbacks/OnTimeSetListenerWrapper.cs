/*
 * Turns the Android time-picker callback into a TimeSet event carrying the chosen time as a
 * TimeSpan.
 */
using System;
using Android.App;
using Android.Widget;
using Java.Lang;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnTimeSetListenerWrapper :
        Java.Lang.Object,
        TimePickerDialog.IOnTimeSetListener,
        IJavaObject,
        IDisposable
    {
        public event EventHandler<TimeSpan> TimeSet;

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            // Seconds are always zero; for example, hourOfDay 14 and minute 5 give 14:05:00.
            TimeSet?.Invoke(this, new TimeSpan(hourOfDay, minute, 0));
        }
    }
}

// Stand-in for android.text.method.MovementMethod.
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
        bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e);
    }
}

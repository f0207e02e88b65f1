// Stand-in for android.text.method.BaseMovementMethod.
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public virtual bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e) => false;
    }
}

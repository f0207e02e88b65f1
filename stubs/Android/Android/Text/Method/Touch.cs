// Stand-in for android.text.method.Touch: scrolling text by touch, which nothing here needs.
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    public static class Touch
    {
        public static bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e) => false;
    }
}

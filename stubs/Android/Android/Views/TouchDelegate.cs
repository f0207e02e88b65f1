// Stand-in for android.view.TouchDelegate: a parent hands touches inside the bounds to the delegate view.

namespace Android.Views
{
    public class TouchDelegate : Java.Lang.Object
    {
        private readonly Android.Graphics.Rect _bounds;
        private readonly View _delegateView;

        public TouchDelegate(Android.Graphics.Rect bounds, View delegateView)
        {
            _bounds = bounds;
            _delegateView = delegateView;
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return _bounds.Contains((int)e.GetX(), (int)e.GetY()) && _delegateView.DispatchTouchEvent(e);
        }
    }
}

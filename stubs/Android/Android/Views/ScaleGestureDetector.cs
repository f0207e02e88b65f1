// Stand-in for android.view.ScaleGestureDetector: the stand-in device delivers one pointer, so no pinch ever starts.
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public class ScaleGestureDetector : Java.Lang.Object
    {
        private readonly IOnScaleGestureListener _listener;

        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener)
        {
            _listener = listener;
        }

        public interface IOnScaleGestureListener : IJavaObject
        {
            bool OnScale(ScaleGestureDetector detector);

            bool OnScaleBegin(ScaleGestureDetector detector);

            void OnScaleEnd(ScaleGestureDetector detector);
        }

        public float FocusX { get; private set; }

        public float FocusY { get; private set; }

        public float CurrentSpanX { get; private set; }

        public float CurrentSpanY { get; private set; }

        public float PreviousSpanX { get; private set; }

        public float PreviousSpanY { get; private set; }

        public bool IsInProgress => false;

        public bool OnTouchEvent(MotionEvent e)
        {
            FocusX = e.GetX();
            FocusY = e.GetY();
            return e.PointerCount > 1;
        }

        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public virtual bool OnScale(ScaleGestureDetector detector) => false;

            public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;

            public virtual void OnScaleEnd(ScaleGestureDetector detector)
            {
            }
        }
    }
}

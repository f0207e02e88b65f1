// Stand-in for android.view.ScaleGestureDetector: from two or more pointers it tells a pinch's begin, each change of
// the span between the fingers (around their focus) and its end, when fingers go down or up.
using System;
using System.Linq;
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

        public bool IsInProgress { get; private set; }

        public bool OnTouchEvent(MotionEvent e)
        {
            var action = e.ActionMasked;
            var configChanged = action == MotionEventActions.Down || action == MotionEventActions.Up || action == MotionEventActions.Cancel
                || action == MotionEventActions.PointerDown || action == MotionEventActions.PointerUp;
            if (configChanged && IsInProgress)
            {
                _listener.OnScaleEnd(this);
                IsInProgress = false;
            }

            // The pointer going up no longer counts; a gesture that ends leaves none.
            var lifted = action == MotionEventActions.PointerUp ? e.ActionIndex : -1;
            var pointers = action == MotionEventActions.Up || action == MotionEventActions.Cancel
                ? Array.Empty<int>()
                : Enumerable.Range(0, e.PointerCount).Where(i => i != lifted).ToArray();
            if (pointers.Length > 0)
            {
                FocusX = pointers.Average(i => e.GetX(i));
                FocusY = pointers.Average(i => e.GetY(i));
            }

            CurrentSpanX = pointers.Length > 1 ? 2 * pointers.Average(i => Math.Abs(e.GetX(i) - FocusX)) : 0;
            CurrentSpanY = pointers.Length > 1 ? 2 * pointers.Average(i => Math.Abs(e.GetY(i) - FocusY)) : 0;
            if (configChanged)
            {
                (PreviousSpanX, PreviousSpanY) = (CurrentSpanX, CurrentSpanY);
                // A pinch begins here once two or more pointers are down, and this is checked only
                // when a pointer goes down or up; Android also waits until the span reaches a
                // minimum size and has moved past a slop, and it checks this on move events too.
                if (pointers.Length > 1 && !IsInProgress)
                {
                    IsInProgress = _listener.OnScaleBegin(this);
                }
            }
            else if (action == MotionEventActions.Move && IsInProgress && _listener.OnScale(this))
            {
                (PreviousSpanX, PreviousSpanY) = (CurrentSpanX, CurrentSpanY);
            }

            return true;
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

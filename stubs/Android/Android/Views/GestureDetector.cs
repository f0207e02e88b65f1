// Stand-in for android.view.GestureDetector: taps, double taps, scrolls and flings from the touch events it is given.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        private const int DoubleTapTimeout = 300;
        private readonly IOnGestureListener _listener;
        private readonly float _touchSlop;
        private MotionEvent _down;
        private MotionEvent _previousUp;
        private float _lastX;
        private float _lastY;
        private bool _scrolling;
        private bool _doubleTapping;
        private Action _singleTapConfirm;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            _listener = listener;
            _touchSlop = 8 * (context?.Resources ?? Device.Resources).DisplayMetrics.Density;
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);

            bool OnDoubleTapEvent(MotionEvent e);

            bool OnSingleTapConfirmed(MotionEvent e);
        }

        /// <summary>
        /// Only stored: this stub never calls OnLongPress or OnShowPress, which Android sends while
        /// a press is held.
        /// </summary>
        public bool IsLongpressEnabled { get; set; } = true;

        public bool OnTouchEvent(MotionEvent e)
        {
            var doubleTapListener = _listener as IOnDoubleTapListener;
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    var handled = false;
                    // Only the time since the last up decides a double tap here; Android also
                    // requires the second down to land near the first.
                    if (_singleTapConfirm != null && _previousUp != null && e.EventTime - _previousUp.EventTime <= DoubleTapTimeout && doubleTapListener != null)
                    {
                        Device.MainHandler.RemoveCallbacks(_singleTapConfirm);
                        _singleTapConfirm = null;
                        _doubleTapping = true;
                        handled |= doubleTapListener.OnDoubleTap(e);
                        handled |= doubleTapListener.OnDoubleTapEvent(e);
                    }

                    _down = MotionEvent.Obtain(e);
                    (_lastX, _lastY) = (e.GetX(), e.GetY());
                    _scrolling = false;
                    return _listener.OnDown(e) | handled;
                case MotionEventActions.Move:
                    if (_down == null)
                    {
                        return false;
                    }

                    var (dx, dy) = (_lastX - e.GetX(), _lastY - e.GetY());
                    // Manhattan distance is tested against the slop here, where Android compares
                    // squared straight-line distance, so diagonal moves start scrolling sooner.
                    if (!_scrolling && Math.Abs(e.GetX() - _down.GetX()) + Math.Abs(e.GetY() - _down.GetY()) < _touchSlop)
                    {
                        return false;
                    }

                    _scrolling = true;
                    (_lastX, _lastY) = (e.GetX(), e.GetY());
                    return _listener.OnScroll(_down, e, dx, dy);
                case MotionEventActions.Up:
                    if (_down == null)
                    {
                        return false;
                    }

                    var result = false;
                    if (_doubleTapping)
                    {
                        result = doubleTapListener.OnDoubleTapEvent(e);
                        _doubleTapping = false;
                    }
                    else if (_scrolling)
                    {
                        // Average velocity over the whole gesture, always passed to OnFling once
                        // scrolling began; Android uses recent-motion velocity and flings only
                        // above a minimum speed. Example: 300 px in 150 ms gives 2000 px/s.
                        var seconds = Math.Max(1, e.EventTime - _down.EventTime) / 1000f;
                        result = _listener.OnFling(_down, e, (e.GetX() - _down.GetX()) / seconds, (e.GetY() - _down.GetY()) / seconds);
                    }
                    else
                    {
                        result = _listener.OnSingleTapUp(e);
                        if (doubleTapListener != null)
                        {
                            var up = MotionEvent.Obtain(e);
                            _singleTapConfirm = () =>
                            {
                                _singleTapConfirm = null;
                                doubleTapListener.OnSingleTapConfirmed(up);
                            };
                            Device.MainHandler.PostDelayed(_singleTapConfirm, DoubleTapTimeout);
                        }
                    }

                    _previousUp = MotionEvent.Obtain(e);
                    _down = null;
                    return result;
                case MotionEventActions.Cancel:
                    _down = null;
                    _scrolling = false;
                    return false;
                default:
                    return false;
            }
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual void OnLongPress(MotionEvent e)
            {
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

            public virtual void OnShowPress(MotionEvent e)
            {
            }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;

            public virtual bool OnDoubleTap(MotionEvent e) => false;

            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;

            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }
}

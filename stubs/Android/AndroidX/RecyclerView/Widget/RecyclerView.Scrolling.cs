// Stand-in for androidx.recyclerview.widget.RecyclerView scrolling: the scrolled-to position moves by ScrollToPosition
// or by a vertical drag (one item per row height), and the scroll listeners hear about it.
using System.Collections.Generic;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        private const float TouchSlop = 8f;

        private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        private float? _lastTouchY;
        private float _dragged;

        public virtual void ScrollToPosition(int position)
        {
            var old = _layoutManager?.ScrolledPosition ?? 0;
            _layoutManager?.ScrollToPosition(position);
            var moved = (_layoutManager?.ScrolledPosition ?? 0) - old;
            if (moved != 0)
            {
                foreach (var listener in _scrollListeners.ToArray())
                {
                    listener.OnScrolled(this, 0, moved * RowHeight);
                }
            }
        }

        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        public void RemoveOnScrollListener(OnScrollListener listener) => _scrollListeners.Remove(listener);

        public virtual void SmoothScrollToPosition(int position) => ScrollToPosition(position);

        public void StopScroll() => SetScrollState(ScrollStateIdle);

        /// <summary>Every item is laid out, so the list can scroll down only while the scrolled-to position is above the last item.</summary>
        public bool CanScrollVertically(int direction) =>
            direction < 0 ? (_layoutManager?.ScrolledPosition ?? 0) > 0 : (_layoutManager?.ScrolledPosition ?? 0) < _holders.Count - 1;

        /// <summary>A vertical drag scrolls one item per row height dragged; taps go to the items.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (TouchHelper != null && TouchHelper.OnTouch(this, e))
            {
                return true;
            }

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _lastTouchY = e.GetY();
                    _dragged = 0;
                    break;
                case MotionEventActions.Move when _lastTouchY.HasValue:
                    _dragged += _lastTouchY.Value - e.GetY();
                    _lastTouchY = e.GetY();
                    if (ScrollState == ScrollStateDragging || System.Math.Abs(_dragged) > TouchSlop)
                    {
                        SetScrollState(ScrollStateDragging);
                        var rows = (int)(_dragged / RowHeight);
                        _dragged -= rows * RowHeight;
                        if (rows != 0)
                        {
                            ScrollToPosition(System.Math.Clamp((_layoutManager?.ScrolledPosition ?? 0) + rows, 0, System.Math.Max(0, _holders.Count - 1)));
                        }

                        return true;
                    }

                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    _lastTouchY = null;
                    if (ScrollState == ScrollStateDragging)
                    {
                        SetScrollState(ScrollStateIdle);
                        return true;
                    }

                    break;
            }

            return base.DispatchTouchEvent(e);
        }

        /// <summary>As on Android, a list with a layout manager takes the touches its items leave, so it gets the rest of the gesture.</summary>
        public override bool OnTouchEvent(MotionEvent e) => base.OnTouchEvent(e) || _layoutManager != null;

        private int RowHeight => System.Math.Max(1, _holders.Count > 0 ? _holders[0].ItemView.Height : 0);

        private void SetScrollState(int state)
        {
            if (ScrollState == state)
            {
                return;
            }

            ScrollState = state;
            foreach (var listener in _scrollListeners.ToArray())
            {
                listener.OnScrollStateChanged(this, state);
            }
        }
    }
}

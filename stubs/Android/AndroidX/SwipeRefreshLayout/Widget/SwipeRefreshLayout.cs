// Stand-in for androidx.swiperefreshlayout.widget.SwipeRefreshLayout: a downward drag starts refreshing and fires Refresh.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        private const float PullDistance = 64f;
        private float? _downY;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Refresh;

        public bool Refreshing { get; set; }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                _downY = e.GetY();
            }
            else if (e.Action == MotionEventActions.Move && _downY.HasValue && e.GetY() - _downY.Value >= PullDistance && Enabled && !Refreshing)
            {
                // Fires mid-move at 64 pixels; AndroidX fires on release and only when the child
                // cannot scroll up.
                _downY = null;
                Refreshing = true;
                Refresh?.Invoke(this, EventArgs.Empty);
                return true;
            }
            else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                _downY = null;
            }

            return base.DispatchTouchEvent(e);
        }
    }
}

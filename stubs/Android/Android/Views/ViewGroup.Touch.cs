// Stand-in for android.view.ViewGroup's touch dispatch: a down goes to the child under the finger unless the group
// intercepts it; the child that takes it gets the rest of the gesture (in its own coordinates) until the group
// intercepts a later event, which cancels the child's; a gesture no child takes goes to the group's own handling.
// The device's layouts do not place views as Android does, so above the view the device's finger is on the child
// under the finger is the one that holds that view; from it down, the children whose bounds hold the point.
using System.Linq;
using Android.App;

namespace Android.Views
{
    public partial class ViewGroup
    {
        private View _touchTarget;

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            var action = e.ActionMasked;
            if (action == MotionEventActions.Down)
            {
                _touchTarget = null;
            }

            var intercepted = (action == MotionEventActions.Down || _touchTarget != null) && OnInterceptTouchEvent(e);
            if (intercepted && _touchTarget != null)
            {
                var cancel = MotionEvent.Obtain(e);
                cancel.Action = MotionEventActions.Cancel;
                DispatchToChild(_touchTarget, cancel);
                _touchTarget = null;
                return true;
            }

            if (!intercepted && action == MotionEventActions.Down)
            {
                _touchTarget = ChildrenUnderFinger(e).FirstOrDefault(child => DispatchToChild(child, e));
                if (_touchTarget != null)
                {
                    return true;
                }
            }
            else if (!intercepted && _touchTarget != null)
            {
                var target = _touchTarget;
                if (action == MotionEventActions.Up || action == MotionEventActions.Cancel)
                {
                    _touchTarget = null;
                }

                return DispatchToChild(target, e);
            }

            return base.DispatchTouchEvent(e);
        }

        private bool DispatchToChild(View child, MotionEvent e)
        {
            var (dx, dy) = (ScrollX - child.X, ScrollY - child.Y);
            e.OffsetLocation(dx, dy);
            try
            {
                return child.DispatchTouchEvent(e);
            }
            finally
            {
                e.OffsetLocation(-dx, -dy);
            }
        }

        /// <summary>The shown children the finger is on, topmost first.</summary>
        private View[] ChildrenUnderFinger(MotionEvent e)
        {
            var shown = _children.Where(c => c.Visibility == ViewStates.Visible).Reverse().ToArray();
            var touched = Device.TouchedView;
            if (touched != null && touched != this && Holds(this, touched))
            {
                return shown.Where(child => Holds(child, touched)).ToArray();
            }

            var (x, y) = (e.GetX() + ScrollX, e.GetY() + ScrollY);
            return shown.Where(c => x >= c.X && x < c.X + c.Width && y >= c.Y && y < c.Y + c.Height).ToArray();
        }

        private static bool Holds(View ancestor, View view)
        {
            for (; view != null; view = view.Parent as View)
            {
                if (view == ancestor)
                {
                    return true;
                }
            }

            return false;
        }
    }
}

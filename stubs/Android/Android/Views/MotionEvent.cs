// Stand-in for android.view.MotionEvent: one pointer's action and position.
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        private MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            X = x;
            Y = y;
            RawX = x;
            RawY = y;
        }

        public MotionEventActions Action { get; set; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        public int PointerCount => 1;

        public int Classification => 0;

        public long DownTime { get; }

        public long EventTime { get; }

        public float X { get; private set; }

        public float Y { get; private set; }

        public float RawX { get; private set; }

        public float RawY { get; private set; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent(downTime, eventTime, action, x, y);

        public static MotionEvent Obtain(MotionEvent other) => new MotionEvent(other.DownTime, other.EventTime, other.Action, other.X, other.Y) { RawX = other.RawX, RawY = other.RawY };

        public float GetX() => X;

        public float GetY() => Y;

        public float GetX(int pointerIndex) => X;

        public float GetY(int pointerIndex) => Y;

        public void SetLocation(float x, float y)
        {
            X = x;
            Y = y;
        }

        public void Recycle()
        {
        }
    }
}

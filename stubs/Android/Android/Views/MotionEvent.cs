// Stand-in for android.view.MotionEvent: the action and the positions of the pointers (fingers) down, in the
// coordinates of the view it is handed to; Raw* are the screen's.
using System;
using System.Linq;

namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly int[] _pointerIds;
        private readonly float[] _xs;
        private readonly float[] _ys;
        private float _offsetX;
        private float _offsetY;

        private MotionEvent(long downTime, long eventTime, MotionEventActions action, int[] pointerIds, float[] xs, float[] ys)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            _pointerIds = pointerIds;
            _xs = xs;
            _ys = ys;
        }

        public MotionEventActions Action { get; set; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        /// <summary>The index of the pointer that went down or up, for PointerDown and PointerUp.</summary>
        public int ActionIndex => ((int)Action & (int)MotionEventActions.PointerIndexMask) >> 8;

        public int PointerCount => _pointerIds.Length;

        public int Classification => 0;

        public long DownTime { get; }

        public long EventTime { get; }

        public float X => GetX(0);

        public float Y => GetY(0);

        public float RawX => _xs[0];

        public float RawY => _ys[0];

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent(downTime, eventTime, action, new[] { 0 }, new[] { x }, new[] { y });

        /// <summary>An event of several pointers, each with its id and its position on the screen.</summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, int[] pointerIds, float[] xs, float[] ys) =>
            new MotionEvent(downTime, eventTime, action, pointerIds.ToArray(), xs.ToArray(), ys.ToArray());

        public static MotionEvent Obtain(MotionEvent other) =>
            new MotionEvent(other.DownTime, other.EventTime, other.Action, other._pointerIds, other._xs, other._ys) { _offsetX = other._offsetX, _offsetY = other._offsetY };

        public float GetX() => X;

        public float GetY() => Y;

        public float GetX(int pointerIndex) => _xs[pointerIndex] + _offsetX;

        public float GetY(int pointerIndex) => _ys[pointerIndex] + _offsetY;

        public int GetPointerId(int pointerIndex) => _pointerIds[pointerIndex];

        public int FindPointerIndex(int pointerId) => Array.IndexOf(_pointerIds, pointerId);

        public void SetLocation(float x, float y) => OffsetLocation(x - X, y - Y);

        public void OffsetLocation(float deltaX, float deltaY)
        {
            _offsetX += deltaX;
            _offsetY += deltaY;
        }

        public void Recycle()
        {
        }
    }
}

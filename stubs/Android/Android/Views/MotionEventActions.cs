// Stand-in for the android.view.MotionEvent ACTION_* values.
using System;

namespace Android.Views
{
    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        HoverMove = 7,
        Scroll = 8,
        HoverEnter = 9,
        HoverExit = 10,
        ButtonPress = 11,
        ButtonRelease = 12,
        Mask = 255,
        Pointer2Down = 261,
        Pointer2Up = 262,
        Pointer3Down = 517,
        Pointer3Up = 518,
        PointerIndexMask = 65280
    }
}

// Stand-in for the android.view.View listener interfaces and Xamarin's event argument classes.
using System;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnAttachStateChangeListener : IJavaObject
        {
            void OnViewAttachedToWindow(View attachedView);

            void OnViewDetachedFromWindow(View detachedView);
        }

        public class SystemUiVisibilityChangeEventArgs : EventArgs
        {
            public SystemUiVisibilityChangeEventArgs(StatusBarVisibility visibility)
            {
                Visibility = visibility;
            }

            public StatusBarVisibility Visibility { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView)
            {
                DetachedView = detachedView;
            }

            public View DetachedView { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
                OldLeft = oldLeft;
                OldTop = oldTop;
                OldRight = oldRight;
                OldBottom = oldBottom;
            }

            public int Left { get; }

            public int Top { get; }

            public int Right { get; }

            public int Bottom { get; }

            public int OldLeft { get; }

            public int OldTop { get; }

            public int OldRight { get; }

            public int OldBottom { get; }
        }
    }
}

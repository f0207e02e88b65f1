// Stand-in for androidx.drawerlayout.widget.DrawerLayout: the drawer opens and closes at once and tells its listeners.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        private bool IsOpen { get; set; }

        /// <summary>
        /// Gravity is ignored and one flag stands for every drawer, unlike the library.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => IsOpen;

        public void OpenDrawer(int gravity)
        {
            if (IsOpen)
            {
                return;
            }

            IsOpen = true;
            // Fires at once, while the library raises it when the opening slide ends.
            DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(DrawerView));
        }

        public void CloseDrawers()
        {
            if (!IsOpen)
            {
                return;
            }

            IsOpen = false;
            DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(DrawerView));
        }

        private View DrawerView => ChildCount > 1 ? GetChildAt(ChildCount - 1) : null;

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(View drawerView)
            {
                DrawerView = drawerView;
            }

            public View DrawerView { get; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(View drawerView)
            {
                DrawerView = drawerView;
            }

            public View DrawerView { get; }
        }
    }
}

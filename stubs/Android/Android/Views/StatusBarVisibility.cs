// Stand-in for the android.view.View SYSTEM_UI_FLAG_* values as Xamarin names them.
using System;

namespace Android.Views
{
    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1
    }
}

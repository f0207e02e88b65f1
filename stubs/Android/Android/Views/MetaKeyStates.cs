// Stand-in for the android.view.KeyEvent META_* states.
using System;

namespace Android.Views
{
    [Flags]
    public enum MetaKeyStates
    {
        None = 0
    }
}

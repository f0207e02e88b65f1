// Stand-in for the android.view.KeyEvent ACTION_* values.
namespace Android.Views
{
    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2
    }
}

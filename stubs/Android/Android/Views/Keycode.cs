// Stand-in for the android.view.KeyEvent KEYCODE_* values.
namespace Android.Views
{
    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Enter = 66,
        Del = 67
    }
}

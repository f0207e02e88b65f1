// Stand-in for the android.view.View.MeasureSpec modes.
namespace Android.Views
{
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000)
    }
}

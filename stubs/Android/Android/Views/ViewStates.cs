// Stand-in for the android.view.View visibility values.
namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }
}

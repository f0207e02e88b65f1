// Stand-in for android.view.MenuItem.
using Android.Runtime;

namespace Android.Views
{
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetTitle(string title);

        IMenuItem SetVisible(bool visible);
    }
}

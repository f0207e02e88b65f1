// Stand-in for android.view.MenuItem.
using Android.Runtime;

namespace Android.Views
{
    public interface IMenuItem : IJavaObject
    {
    }
}

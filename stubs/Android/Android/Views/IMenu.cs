// Stand-in for android.view.Menu.
using Android.Runtime;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);

        void Clear();
    }
}

// Stand-in for android.view.WindowManager.
using Android.Runtime;

namespace Android.Views
{
    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }
}

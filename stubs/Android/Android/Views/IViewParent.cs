// Stand-in for android.view.ViewParent.
using Android.Runtime;

namespace Android.Views
{
    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestLayout();
    }
}

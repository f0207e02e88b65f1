// Stand-in for androidx.appcompat.view.ContextThemeWrapper.
using Android.Content;

namespace AndroidX.AppCompat.View
{
    public class ContextThemeWrapper : Android.Views.ContextThemeWrapper
    {
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext, themeResId)
        {
        }
    }
}

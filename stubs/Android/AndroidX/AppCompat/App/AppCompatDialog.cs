// Stand-in for androidx.appcompat.app.AppCompatDialog.
using Android.Content;

namespace AndroidX.AppCompat.App
{
    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }
}

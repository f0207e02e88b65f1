// Stand-in for android.content.DialogInterface.
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();

        void Dismiss();
    }
}

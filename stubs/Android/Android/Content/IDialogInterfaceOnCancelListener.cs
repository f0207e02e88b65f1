// Stand-in for android.content.DialogInterface.OnCancelListener.
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }
}

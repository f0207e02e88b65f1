/*
 * Exposes Android dialog cancellation as a .NET Canceled event. Each OnCancel call raises it with
 * empty args, and does nothing while no handler is attached.
 */
using System;
using Android.Content;
using Java.Lang;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerEventWrapper :
        Java.Lang.Object,
        IDialogInterfaceOnCancelListener,
        IJavaObject,
        IDisposable
    {
        public event EventHandler Canceled;

        public void OnCancel(IDialogInterface dialog)
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Wraps a .NET Action as an Android dialog cancel listener. When a dialog reports cancellation,
 * OnCancel runs the stored action, so the dialog's cancel event reaches managed code.
 */
using System;
using Android.Content;
using Java.Lang;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerActionWrapper :
        Java.Lang.Object,
        IDialogInterfaceOnCancelListener,
        IJavaObject,
        IDisposable
    {
        /// <summary>
        /// Captured once in the constructor; the dialog argument of OnCancel is not passed to it.
        /// </summary>
        private readonly Action _onCanceledAction;

        public OnCancelListenerActionWrapper(Action onCanceledAction)
        {
            _onCanceledAction = onCanceledAction;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            _onCanceledAction();
        }
    }
}

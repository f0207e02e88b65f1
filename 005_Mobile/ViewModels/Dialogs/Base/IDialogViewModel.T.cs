using System;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// The view model of a platform dialog that ends with a result.
    /// </summary>
    public interface IDialogViewModel<TResult>
    {
        /// <summary>Raised on the main thread with success and the result.</summary>
        event Action<bool, TResult> DialogFinished;
    }
}

using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker
{
    /// <summary>
    /// A shown dialog; the result task ends when the user closes it or the token dismisses it.
    /// </summary>
    public interface IDialogWithResult<TResult> : IDismissibleDialog
        where TResult : DialogResult
    {
        Task<TResult> GetDialogResultAsync(IPublicCancellationToken cancellationToken);
    }
}

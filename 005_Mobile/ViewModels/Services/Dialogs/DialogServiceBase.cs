/*
 * Shows the app's standard message and confirmation dialogs by passing them to a dialog fragment
 * service, filling missing button titles with localized OK and Cancel texts. The fragment service
 * is resolved lazily, so it is created on the first dialog shown rather than with this object.
 * ShowDialogAsync turns the fragment service's bool result into a button choice, while the others
 * return its result as it is.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// The message and confirmation dialogs, shown as dialog screens of the back stack.
    /// </summary>
    public abstract class DialogServiceBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DialogServiceBase));

        private readonly Lazy<IDialogFragmentService> _dialogFragmentService;

        protected DialogServiceBase(Lazy<IDialogFragmentService> dialogFragmentService)
        {
            _dialogFragmentService = dialogFragmentService;
        }

        public virtual async Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null)
        {
            // The caller has no token here, so PublicCancellationToken.None is passed; a missing
            // negative title stays null rather than becoming Cancel.
            DialogResult<bool> result = await _dialogFragmentService.Value.ShowModalConfirmation(
                title, content, positiveButtonTitle ?? MobileStrings.OK, negativeButtonTitle, PublicCancellationToken.None);
            // Example: success with true maps to Positive, success with false maps to Negative,
            // and any failure gives Fail with default DialogButton.
            return result.IsSuccess
                ? DialogResult.Success(result.Value ? DialogButton.Positive : DialogButton.Negative)
                : DialogResult.Fail<DialogButton>();
        }

        public Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken)
        {
            // No negative title is passed, and the result is returned only as a plain Task, so
            // callers can await it but cannot read the answer.
            return _dialogFragmentService.Value.ShowModalConfirmation(title, content, button ?? MobileStrings.OK, null, cancellationToken);
        }

        public Task<DialogResult<bool>> ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            return _dialogFragmentService.Value.ShowModalConfirmation(title, content, okButton ?? MobileStrings.OK, cancelButton ?? MobileStrings.Cancel, cancellationToken);
        }

        public Task<DialogResult<bool>> ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            return _dialogFragmentService.Value.ShowModelessConfirmation(title, content, okButton ?? MobileStrings.OK, cancelButton ?? MobileStrings.Cancel, cancellationToken);
        }

        /// <summary>Logs which dialog is shown, with its title.</summary>
        protected void Log(string dialog, string title)
        {
            _logger.Info($"{dialog}: {title}");
        }
    }
}

/*
 * Gives every confirmation dialog one awaitable outcome: the OK command, the cancel command and
 * Dismiss all try to complete the same task completion source. Whichever happens first decides
 * Result, and any later call does nothing. Titles and button texts are fixed at construction, and
 * an empty or null button text hides that button.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// Ends with true on OK and false on cancel; <see cref="Result"/> completes once.
    /// </summary>
    public abstract class ConfirmationDialogFragmentViewModelBase : ViewModelBase, IConfirmationDialogFragmentViewModelBase
    {
        /// <summary>
        /// RunContinuationsAsynchronously keeps code that awaits Result from running inline inside
        /// the command handler that completes it.
        /// </summary>
        private readonly TaskCompletionSource<DialogResult<bool>> _result =
            new TaskCompletionSource<DialogResult<bool>>(TaskCreationOptions.RunContinuationsAsynchronously);

        protected ConfirmationDialogFragmentViewModelBase(string title, string content, string okButtonText, string cancelButtonText)
        {
            Title = title;
            Content = content;
            OkButtonText = okButtonText;
            CancelButtonText = cancelButtonText;
            SubmitCommand = new MobileCommand(() => Finish(true));
            CancelCommand = new MobileCommand(() => Finish(false));
        }

        public string AnalyticScreenId => "Confirmation";

        public string Title { get; }

        public string Content { get; }

        public string OkButtonText { get; }

        public string CancelButtonText { get; }

        public bool IsOkButtonVisible => !string.IsNullOrEmpty(OkButtonText);

        public bool IsCancelButtonVisible => !string.IsNullOrEmpty(CancelButtonText);

        public IMobileCommand SubmitCommand { get; }

        public IMobileCommand CancelCommand { get; }

        /// <summary>Success with true for OK, success with false for cancel, failure when dismissed.</summary>
        public Task<DialogResult<bool>> Result => _result.Task;

        public void Dismiss()
        {
            // TrySetResult rather than SetResult: a dismissal after OK or cancel is ignored
            // instead of throwing.
            _result.TrySetResult(DialogResult.Fail<bool>());
        }

        /// <summary>
        /// Protected so that subclasses can add other ways to answer, as the modeless dialog does
        /// for a touch outside it.
        /// </summary>
        protected void Finish(bool isConfirmed)
        {
            _result.TrySetResult(DialogResult.Success(isConfirmed));
        }
    }
}

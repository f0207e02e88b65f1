/*
 * Shows each dialog by navigating to its view model, waits for the view model's Result task and
 * then closes it. The three public methods only build the matching view model and hand over its
 * Result and Dismiss. Cancelling the token calls Dismiss. The steps run in a fixed order:
 * navigate, register, await, close.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// Puts the dialog's view model on the back stack, and takes it off once it has an answer or
    /// the token is cancelled.
    /// </summary>
    public class DialogFragmentService : IDialogFragmentService
    {
        private readonly INavigationService _navigationService;

        public DialogFragmentService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public Task<DialogResult<bool>> ShowModalConfirmation(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            var viewModel = new ModalConfirmationDialogFragmentViewModel(title, content, okButton, cancelButton);
            return ShowAsync(viewModel, viewModel.Result, viewModel.Dismiss, cancellationToken);
        }

        public Task<DialogResult<bool>> ShowModelessConfirmation(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            var viewModel = new ModelessConfirmationDialogFragmentViewModel(title, content, okButton, cancelButton);
            return ShowAsync(viewModel, viewModel.Result, viewModel.Dismiss, cancellationToken);
        }

        public Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken cancellationToken)
        {
            var viewModel = new ChartTutorialConfirmationDialogFragmentViewModel();
            return ShowAsync(viewModel, viewModel.Result, viewModel.Dismiss, cancellationToken);
        }

        /// <summary>
        /// result must be the task of the viewModel passed in, and dismiss must end that task;
        /// otherwise cancelling leaves the await waiting.
        /// </summary>
        private async Task<TResult> ShowAsync<TResult>(INavigatableViewModel viewModel, Task<TResult> result, Action dismiss,
                                                       IPublicCancellationToken cancellationToken)
        {
            _navigationService.Navigate(viewModel);
            // Registered after Navigate, so cancellation can only dismiss a dialog that is already
            // on the stack. The using block drops the registration once the answer arrives.
            using (CancellationTokenRegistration registration = cancellationToken.Register(dismiss))
            {
                TResult answer = await result;
                // Reached only when result succeeds; if it throws, the exception leaves before
                // Close runs.
                _navigationService.Close(viewModel);
                return answer;
            }
        }
    }
}

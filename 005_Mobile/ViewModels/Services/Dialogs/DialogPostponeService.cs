/*
 * Returns a task that is already complete when the app is in the foreground, or that otherwise
 * completes at the next Activated event.
 */
using System.Threading.Tasks;
using Mobile.Infrastructure.Application.States;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// Holds dialogs back while the app is in the background, so the user sees them.
    /// </summary>
    public class DialogPostponeService : IDialogPostponeService
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;

        public DialogPostponeService(IForegroundApplicationState foregroundApplicationState)
        {
            _foregroundApplicationState = foregroundApplicationState;
        }

        public Task PostponeFinished()
        {
            if (_foregroundApplicationState.IsActive)
            {
                return Task.CompletedTask;
            }

            // Continuations run asynchronously, so awaiting code does not run inside the raising
            // of the Activated event.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            void OnActivated()
            {
                // The handler removes itself first, so it runs for one activation only. It is a
                // local function so that the same delegate can be removed.
                _foregroundApplicationState.Activated -= OnActivated;
                completion.TrySetResult(true);
            }

            _foregroundApplicationState.Activated += OnActivated;
            return completion.Task;
        }
    }
}

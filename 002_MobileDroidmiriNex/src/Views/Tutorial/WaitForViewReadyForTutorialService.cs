/*
 * Completes a task once every given view id resolves to a view that is Visible and whose top-left
 * corner lies at non-negative screen coordinates. WaitForViewReady stores the ids and a fresh
 * TaskCompletionSource in fields and runs a first check at once. Each check walks the ids in order
 * and, at the first id that isn't ready, queues a new full check at low priority on the UI
 * dispatcher. An empty id list completes immediately.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    public class WaitForViewReadyForTutorialService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WaitForViewReadyForTutorialService");
        
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        
        private int[] _viewIds;
        private TaskCompletionSource<object?>? _taskCompletionSource;

        public WaitForViewReadyForTutorialService(
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        
        public async Task<object?> WaitForViewReady(IPublicCancellationToken cancellationToken, params int[] viewIds)
        {
            _viewIds = viewIds;
            _taskCompletionSource = new TaskCompletionSource<object?>();
            Wait(cancellationToken);
            // A cancelled token skips the rechecks, so it cancels this call's wait as well.
            var taskCompletionSource = _taskCompletionSource;
            cancellationToken.Register(() => taskCompletionSource.TrySetCanceled());
            return await taskCompletionSource.Task;
        }

        private void Wait(IPublicCancellationToken cancellationToken)
        {
            // Example: for ids A and B, where A is ready and B isn't found yet, the pass stops at
            // B and logs B, and the next pass rechecks A too.
            foreach (var id in _viewIds)
            {
                var view =
                    _fragmentManagerAdapter.FindViewById<Android.Views.View>(id);

                if (view != null)
                {
                    var location = new int[2];
                    // Fills the array with the view's x and y on screen; a negative value means
                    // that corner lies above or left of the screen's origin.
                    view.GetLocationOnScreen(location);
                    var x = location[0];
                    var y = location[1];

                    if (x >= 0 && y >= 0 && view.Visibility == Android.Views.ViewStates.Visible)
                    {
                        continue;
                    }
                }

                DispatchWait(cancellationToken, id);
                return;
            }
            
            _taskCompletionSource?.SetResult(null);
        }

        private void DispatchWait(IPublicCancellationToken cancellationToken, int id)
        {
            _logger.Info($"Dispatch waiting for view ready {id}");
            
            _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    Wait(cancellationToken);
                }, 
                DispatcherPriority.Low,
                cancellationToken);
        }
    }
}

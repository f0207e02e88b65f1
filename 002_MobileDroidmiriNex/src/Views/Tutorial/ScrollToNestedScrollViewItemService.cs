/*
 * Scrolls a NestedScrollView until a given child view's top reaches its top edge, retrying on the
 * UI thread until both views exist and the scroll has taken hold. ScrollToItem stores the target
 * ids and a fresh TaskCompletionSource in fields, runs a first attempt right away, and returns the
 * source's task. Each failed attempt queues the next one at low priority through DispatchScroll.
 * Because the ids and the source live in fields, a new call retargets any retries still queued, so
 * callers await one call before starting another.
 */
using System;
using System.Threading.Tasks;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    public class ScrollToNestedScrollViewItemService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ScrollToNestedScrollViewItemService");
        
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        
        private int _nestedScrollViewId;
        private int _viewId;
        private TaskCompletionSource<object?>? _taskCompletionSource;

        public ScrollToNestedScrollViewItemService(
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        
        public async Task<object?> ScrollToItem(int nestedScrollViewId, int viewId, IPublicCancellationToken cancellationToken)
        {
            _nestedScrollViewId = nestedScrollViewId;
            _viewId = viewId;
            _taskCompletionSource = new TaskCompletionSource<object?>();
            Scroll(cancellationToken);
            // A cancelled token skips the retries, so it cancels this call's wait as well.
            var taskCompletionSource = _taskCompletionSource;
            // If the first attempt already succeeded, the task is complete and the later
            // TrySetCanceled does nothing.
            cancellationToken.Register(() => taskCompletionSource.TrySetCanceled());
            return await taskCompletionSource.Task;
        }

        private void Scroll(IPublicCancellationToken cancellationToken)
        {
            var nestedScrollView =
                _fragmentManagerAdapter.FindViewById<NestedScrollView>(_nestedScrollViewId);

            var viewForScroll = _fragmentManagerAdapter.FindViewById<Android.Views.View>(_viewId);

            if (nestedScrollView == null
                || viewForScroll == null)
            {
                DispatchScroll(cancellationToken);
                return;
            }

            // Top is measured from the view's parent, so it matches a scroll offset only when that
            // parent is the scrolled content.
            nestedScrollView.ScrollTo(0, viewForScroll.Top);
            // If the content is too short to scroll that far, reaching the end of the scroll range
            // is accepted instead; the view may scroll past that end by its bottom padding.
            var maxScrollOffset = Math.Max(0,
                nestedScrollView.ComputeVerticalScrollRange() - nestedScrollView.ComputeVerticalScrollExtent());
            // Example: Top 900, scroll range 1500 and extent 1000 give a maximum of 500, so any
            // offset of 500 or more completes the task.
            if (nestedScrollView.ComputeVerticalScrollOffset() >= Math.Min(viewForScroll.Top, maxScrollOffset))
            {
                _taskCompletionSource?.SetResult(null);
                return;
            }
            
            DispatchScroll(cancellationToken);
        }

        private void DispatchScroll(IPublicCancellationToken cancellationToken)
        {
            _logger.Info("Dispatch scroll to NestedScrollView item");
            
            _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    Scroll(cancellationToken);
                }, 
                DispatcherPriority.Low,
                cancellationToken);
        }
    }
}

/*
 * Scrolls a recycler view so a bound item index sits at the top, retrying while the layout reports
 * no completely visible item. Each new index is stored, and a Scroll call is queued on the UI
 * thread dispatcher. Scroll asks the layout manager to scroll to the index with offset 0, then
 * reads the first completely visible position. If that position is -1 and differs from the index,
 * the scroll is queued again. Dispose cancels the token shared by all queued calls, so pending
 * retries stop.
 */
using System.Linq;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Common.Domain.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class IndexToScrollBinding : MvxAndroidTargetBinding<DecoratedRecyclerViewBase, int?>
    {
        private readonly ILogger _logger;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly DecoratedRecyclerViewBase _view;
        private int? _indexToScroll;

        public IndexToScrollBinding(DecoratedRecyclerViewBase view) : base(view)
        {
            _view = view;
            _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            _privateCancellationToken = new PrivateCancellationToken();
            // The generated id in the logger name separates the log lines of different binding
            // instances.
            _logger = LoggerFactory.GetClassLogger($"{nameof(IndexToScrollBinding)}{RuntimeIdProvider.GenerateId()}");
        }

        private void DispatchScroll()
        {
            _logger.Info($"DispatchScroll, indexToScroll: {_indexToScroll.ToStringOrNullValue()}");
            _uiThreadDispatcher.ExecuteAsync(Scroll, DispatcherPriority.Normal, _privateCancellationToken.PublicToken);
        }

        protected override void SetValueImpl(DecoratedRecyclerViewBase target, int? value)
        {
            if (value == null)
            {
                return;
            }

            // Stored in a field so that queued and retried Scroll calls always use the latest
            // bound index.
            _indexToScroll = value.Value;
            DispatchScroll();
        }

        private void Scroll()
        {
            if (_indexToScroll == null)
            {
                return;
            }

            int indexToScroll = _indexToScroll.Value;
            int? firstVisibleItemPosition = GetFirstVisibleItemPosition(indexToScroll);
            // Example: index 5 with first visible position 3 only logs. Position -1, meaning
            // nothing is fully laid out yet, queues another Scroll. A null result from an unknown
            // layout manager differs but is not -1, so it is not retried.
            bool isNeedToScroll = firstVisibleItemPosition != indexToScroll;
            bool noPosition = firstVisibleItemPosition == -1;
            _logger.Info($"isNeedToScroll: {isNeedToScroll}, noPosition: {noPosition}");
            if (isNeedToScroll && noPosition)
            {
                DispatchScroll();
            }
        }

        private int? GetFirstVisibleItemPosition(int indexToScroll)
        {
            RecyclerView.LayoutManager layoutManager = _view.GetLayoutManager();
            switch (layoutManager)
            {
                case LinearLayoutManager linearLayoutManager: linearLayoutManager.ScrollToPositionWithOffset(indexToScroll, 0);
                    return linearLayoutManager.FindFirstCompletelyVisibleItemPosition();
                case StaggeredGridLayoutManager staggeredGridLayoutManager: staggeredGridLayoutManager.ScrollToPositionWithOffset(indexToScroll, 0);
                    // A staggered grid reports one position per span, and the smallest is used; a
                    // span with no fully visible item gives -1, making the minimum -1.
                    return staggeredGridLayoutManager.FindFirstCompletelyVisibleItemPositions(null).Min();
                default: return null;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _privateCancellationToken.Cancel();
            }

            base.Dispose(isDisposing);
        }
    }
}

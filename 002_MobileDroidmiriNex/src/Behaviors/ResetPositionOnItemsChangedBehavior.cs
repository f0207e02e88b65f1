/*
 * Scrolls a decorated recycler view back to its first item whenever its adapter reports a data-set
 * change, and once more soon after attaching, through a low-priority UI dispatch. Attach builds
 * the behavior and returns it as an IDisposable. Disposing it cancels a dispatch that has not yet
 * run and unhooks the adapter event.
 */
using Common.Domain.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using System;

namespace Mobile.Droid.miriNex.Behaviors
{
    public sealed class ResetPositionOnItemsChangedBehavior : IDisposable
    {
        private readonly DecoratedRecyclerViewAdapter _adapter;
        private readonly PrivateCancellationToken _privateCancellationToken;
        private readonly AndroidX.RecyclerView.Widget.RecyclerView _recyclerView;

        private ResetPositionOnItemsChangedBehavior(DecoratedRecyclerView recyclerView,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _recyclerView = recyclerView;
            // The adapter must already be set, and must be a DecoratedRecyclerViewAdapter, before
            // Attach is called; otherwise the cast or the event subscription below throws.
            _adapter = (DecoratedRecyclerViewAdapter) _recyclerView.GetAdapter();
            _privateCancellationToken = new PrivateCancellationToken();

            _adapter.DataSetChanged += ResetPosition;
            uiThreadDispatcher.ExecuteAsync(ResetPosition, DispatcherPriority.Low, _privateCancellationToken.PublicToken);
        }

        public static IDisposable Attach(DecoratedRecyclerView recyclerView)
        {
            return new ResetPositionOnItemsChangedBehavior(
                recyclerView,
                RootResolver
                    .Instance
                    .Resolve<IUIThreadDispatcher>());
        }

        private void ResetPosition()
        {
            // An empty list has no position 0, so no scroll is attempted.
            if (_adapter.ItemCount > 0)
                _recyclerView.ScrollToPosition(0);
        }

        public void Dispose()
        {
            _privateCancellationToken.Cancel();
            _adapter.DataSetChanged -= ResetPosition;
        }
    }
}

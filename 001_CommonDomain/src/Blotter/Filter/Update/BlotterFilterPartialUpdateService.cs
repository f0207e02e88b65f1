/*
 * Serializes partial filter updates: each call queues its request and gets back a task, and one
 * processing loop drains the queue. For each request the loop builds a full filter from the
 * repository's current one and saves it before taking the next request. A lock on the queue guards
 * both the queue and the processing flag, so at most one loop runs at a time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter.Filter.Update
{
    /// <summary>
    /// Applies partial updates one at a time, in the order they come, each on top of the filter the
    /// previous one left, so concurrent updates of different members do not overwrite each other.
    /// </summary>
    [Export(typeof(IBlotterFilterPartialUpdateService))]
    public class BlotterFilterPartialUpdateService : ReadyStatusWrapper, IBlotterFilterPartialUpdateService
    {
        private readonly IBlotterFilterRepository _filterRepository;
        private readonly IPartialUpdateRequestToBlotterFilterTranslator _translator;
        /// <summary>
        /// Pending requests, guarded together with _isProcessing by locking this queue.
        /// </summary>
        private readonly Queue<UpdateFilterQueueItem> _queue = new Queue<UpdateFilterQueueItem>();
        private bool _isProcessing;

        public BlotterFilterPartialUpdateService(IBlotterFilterRepository filterRepository,
            IPartialUpdateRequestToBlotterFilterTranslator translator) : base(filterRepository)
        {
            _filterRepository = filterRepository;
            _translator = translator;
        }

        public Task<bool> UpdateFilterAsync(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken)
        {
            var item = new UpdateFilterQueueItem(request, cancellationToken);
            bool startProcessing;
            lock (_queue)
            {
                _queue.Enqueue(item);
                // Only the caller that finds no loop running starts one; later callers just
                // enqueue, and the running loop reaches their item in turn.
                startProcessing = !_isProcessing;
                _isProcessing = true;
            }

            if (startProcessing)
                _ = ProcessQueueAsync();
            return item.TaskCompletionSource.Task;
        }

        private async Task ProcessQueueAsync()
        {
            while (true)
            {
                UpdateFilterQueueItem item;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        // The flag is cleared inside the same lock as the empty check, so a
                        // request enqueued just after sees false and starts a new loop, and no
                        // item is left waiting.
                        _isProcessing = false;
                        return;
                    }

                    item = _queue.Dequeue();
                }

                // A request cancelled while it waited is never translated or sent; its task simply
                // ends as cancelled.
                if (item.CancellationToken.IsCanceled)
                {
                    item.TaskCompletionSource.TrySetCanceled();
                    continue;
                }

                try
                {
                    // The current filter is read here, after the previous save was awaited, so
                    // each request builds on the result of the one before it.
                    IBlotterFilter filter = _translator.ToFilter(item.Request, _filterRepository.Filter);
                    bool result = await _filterRepository.UpdateFilterAsync(filter, item.CancellationToken);
                    item.TaskCompletionSource.TrySetResult(result);
                }
                catch (System.OperationCanceledException)
                {
                    // Cancellation during translation or saving ends the caller's task as
                    // cancelled rather than faulted.
                    item.TaskCompletionSource.TrySetCanceled();
                }
                catch (System.Exception e)
                {
                    // Any other failure faults only this request's task, and the loop carries on
                    // with the next item.
                    item.TaskCompletionSource.TrySetException(e);
                }
            }
        }
    }
}

/*
 * Pairs a partial filter request and its cancellation token with a TaskCompletionSource created
 * for each instance. A caller can await the bool result through that source's Task once it is
 * completed.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter.Filter.Update
{
    internal class UpdateFilterQueueItem
    {
        public TaskCompletionSource<bool> TaskCompletionSource { get; } =
            new TaskCompletionSource<bool>();

        public UpdateFilterQueueItem(
            IPartialUpdateFilterRequest request,
            IPublicCancellationToken cancellationToken)
        {
            Request = request;
            CancellationToken = cancellationToken;
        }

        public IPartialUpdateFilterRequest Request { get; }

        public IPublicCancellationToken CancellationToken { get; }
    }
}

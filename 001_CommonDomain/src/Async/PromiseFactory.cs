using System.Threading;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    /// <summary>
    /// Makes promises whose producer completes them; the token is the producer's to watch.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IPromiseFactory))]
    public class PromiseFactory : IPromiseFactory
    {
        public Promise<TResult> Create<TResult>(CancellationToken cancellationToken) where TResult : PromiseResult
        {
            return new Promise<TResult>();
        }

        public Promise<TResult> Create<TResult>(IPublicCancellationToken cancellationToken) where TResult : PromiseResult
        {
            return new Promise<TResult>();
        }
    }
}

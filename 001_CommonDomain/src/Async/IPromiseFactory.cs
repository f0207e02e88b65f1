/*
 * Creates promises for results deriving from PromiseResult, cancellable by either a standard
 * CancellationToken or an IPublicCancellationToken.
 */
using System.Threading;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public interface IPromiseFactory
    {
        Promise<TResult> Create<TResult>(CancellationToken cancellationToken) where TResult : PromiseResult;
        Promise<TResult> Create<TResult>(IPublicCancellationToken cancellationToken) where TResult : PromiseResult;
    }
}

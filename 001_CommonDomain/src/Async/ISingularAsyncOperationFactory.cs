/*
 * Creates singular operations from cancellable callbacks; the second overload's callback also
 * takes an object, matching Start's optional state parameter.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public interface ISingularAsyncOperationFactory
    {
        ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> asyncCallback);

        ISingularAsyncOperation Create(Func<object, IPublicCancellationToken, Task> asyncCallback);
    }
}

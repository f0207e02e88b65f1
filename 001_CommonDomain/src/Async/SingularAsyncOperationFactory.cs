/*
 * Creates a new SingularAsyncOperation per call; the token-only overload drops the state passed to
 * Start.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    [Export(InstanceKind.SingleInstance, typeof(ISingularAsyncOperationFactory))]
    public class SingularAsyncOperationFactory : ISingularAsyncOperationFactory
    {
        public ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> asyncCallback)
        {
            return new SingularAsyncOperation((state, token) => asyncCallback(token));
        }

        public ISingularAsyncOperation Create(Func<object, IPublicCancellationToken, Task> asyncCallback)
        {
            return new SingularAsyncOperation(asyncCallback);
        }
    }
}

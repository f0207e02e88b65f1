/*
 * Builds BusyAsyncOperation instances; the parameterless form wraps its callback in an
 * object-typed operation that ignores its argument, so both interfaces share one implementation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Common.Domain.Async
{
    [Export(InstanceKind.SingleInstance, typeof(IBusyAsyncOperationFactory), typeof(IBusyAsyncOperationWithParameterFactory))]
    public class BusyAsyncOperationFactory : IBusyAsyncOperationFactory, IBusyAsyncOperationWithParameterFactory
    {
        public IBusyAsyncOperation Create(Func<Task> createTaskFunction)
        {
            return new BusyAsyncOperation<object>(_ => createTaskFunction());
        }

        public IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction)
        {
            return new BusyAsyncOperation<TParameter>(createTaskFunction);
        }
    }
}

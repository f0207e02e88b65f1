/*
 * Generic form of the busy operation factory: the function takes a TParameter, so each
 * TryStartAsync call passes its own argument.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Instrumentation;

namespace Common.Domain.Async
{
    [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "Planed for use")]
    public interface IBusyAsyncOperationWithParameterFactory
    {
        IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction);
    }
}

/*
 * Builds an IBusyAsyncOperation from a function rather than a task, so a new task can be created
 * each time the operation starts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Instrumentation;

namespace Common.Domain.Async
{
    [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "Planed for use")]
    public interface IBusyAsyncOperationFactory
    {
        IBusyAsyncOperation Create(Func<Task> createTaskFunction);
    }
}

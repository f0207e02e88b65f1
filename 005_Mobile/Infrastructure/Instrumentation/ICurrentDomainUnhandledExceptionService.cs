using System;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Exceptions nothing caught: unhandled ones of the process and unobserved ones of tasks.
    /// </summary>
    public interface ICurrentDomainUnhandledExceptionService
    {
        event Action<Exception> UnhandledException;
    }
}

/*
 * Funnels app-domain crashes and unobserved task failures into one UnhandledException event. The
 * constructor subscribes to both sources, so forwarding starts as soon as an instance is built.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Instrumentation
{
    public class CurrentDomainUnhandledExceptionService : ICurrentDomainUnhandledExceptionService
    {
        public CurrentDomainUnhandledExceptionService()
        {
            // ExceptionObject need not be an Exception; such values become null, and Raise drops
            // them.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) => Raise(args.ExceptionObject as Exception);
            TaskScheduler.UnobservedTaskException += (sender, args) =>
            {
                args.SetObserved();
                Raise(args.Exception);
            };
        }

        public event Action<Exception> UnhandledException;

        private void Raise(Exception exception)
        {
            if (exception != null)
            {
                UnhandledException?.Invoke(exception);
            }
        }
    }
}

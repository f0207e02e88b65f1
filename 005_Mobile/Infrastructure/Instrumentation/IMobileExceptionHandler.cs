using System;

namespace Mobile.Infrastructure.Instrumentation
{
    public interface IMobileExceptionHandler
    {
        /// <summary>Starts handling the exceptions nothing else caught.</summary>
        void Initialize();

        void Handle(Exception exception);
    }
}

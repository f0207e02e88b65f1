using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    public interface ILogger
    {
        void Info(string message);

        void InfoException(Exception exception, string message);

        void Warn(string message);

        void Warn(Exception exception, string message = null);

        void Error(string message);

        void Error(Exception exception, string message);

        /// <summary>An error that only a developer can cause (a misuse of an API).</summary>
        void DevError(string message);
    }
}
